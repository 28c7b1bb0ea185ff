/// <summary>
/// Enums for time formatting: the largest unit shown, and a Normal, Space or Colon style.
/// </summary>
public enum DateTimeFormatMaxUnit
{
    Auto = 0,
    Week = 1,
    Day = 2,
    Hour = 3
}

public enum DateTimeFormatType
{
    Normal = 0,
    Space = 1,
    Colon = 2
}

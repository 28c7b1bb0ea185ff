/// <summary>
/// Gesture directions with fixed values 0 to 4, the last being LeftOblique.
/// </summary>
public enum GesturesType
{
    Left = 0,
    Right = 1,
    Top = 2,
    Down = 3,
    LeftOblique = 4

}

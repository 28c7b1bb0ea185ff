/// <summary>
/// Chest slot state; Open is zero, so it is the default value.
/// </summary>
public enum ChestSlotStatus
{
    Open,
    Unlocking,
    Locked,
    Empty,
    Free
}

/// <summary>
/// Fuse slot states, numbered 0 to 3: Locked, Empty, Fusing and Complete.
/// </summary>
public enum FuseSlotStatus
{
    Locked = 0,
    Empty = 1,
    Fusing = 2,
    Complete = 3
}

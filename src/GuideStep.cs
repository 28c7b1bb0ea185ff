/// <summary>
/// Guide enums: whether the guide layer blocks touches, and a step's stages from None to Complete.
/// </summary>
public enum GuideNodeLayerTouchStatus
{
    Normal = 0,
    Block = 1
}

public enum GuideStepStatus
{
    None = 0,
    Start = 1,
    Prepare = 2,
    Process = 3,
    Complete = 4
}

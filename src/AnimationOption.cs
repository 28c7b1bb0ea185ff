/// <summary>
/// Animation option.
/// </summary>
public enum AnimationOption
{
    /// <summary>
    /// Bit mask of pending UI animations. Bit 0 is unused and values can be combined.
    /// </summary>
    None = 0,

    OrderSectionComplete = (1 << 1),

    /// <summary>
    /// 包括[ExpSlider、ExpLevelText、ExpProgressText]的动画
    /// </summary>
    ExpIncrease = (1 << 2),

    /// <summary>
    /// 解锁兑换
    /// </summary>
    UnlockExchange = (1 << 3),

    /// <summary>
    /// 解锁Tab
    /// </summary>
    UnlockTab = (1 << 4),

    MantoUnlock = (1 << 5),

    /// <summary>
    /// This sits at bit 20, far from the rest, so bits 6 to 19 are free for new options.
    /// </summary>
    GuideUnlockSystem = (1 << 20)
}

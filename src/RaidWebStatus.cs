/// <summary>
/// 突袭web请求状态
/// </summary>
public enum RaidWebStatus
{
    /// <summary>
    /// Sequential values 1 and 2, not a bit mask.
    /// </summary>
    None = 0,   // 初始状态

    /// <summary>
    /// 结束突袭战斗
    /// </summary>
    RaidWebStatusEnd = 1,
        
    /// <summary>
    /// 突袭购买次数web请求，已达上限
    /// </summary>
    RaidWebStatusBuyRefresh = 2
}

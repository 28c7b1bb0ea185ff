/// <summary>
/// Pve战斗web请求状态
/// </summary>
public enum PveWebStatus
{
    /// <summary>
    /// Bit flags starting at 1 &lt;&lt; 1.
    /// </summary>
    None = 0,   // 初始状态

    /// <summary>
    /// 结束PVE战斗
    /// </summary>
    End = (1 << 1),

    /// <summary>
    /// 采集PVE战斗奖励
    /// </summary>
    Collect = (1 << 2),
}

/// <summary>
/// 挑战web请求状态
/// </summary>
public enum ChallengeWebStatus
{
    /// <summary>
    /// Starts at 1 &lt;&lt; 1 like the other web status masks, which keeps bit 0 unused.
    /// </summary>
    None = 0,

    /// <summary>
    /// 获取挑战奖励
    /// </summary>
    GetReward = (1 << 1),
}

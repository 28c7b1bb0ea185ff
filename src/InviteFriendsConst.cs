/// <summary>
/// 邀请好友Item奖励状态
/// </summary>
public enum InviteFriendsItemRewardStatus
{
    /// <summary>
    /// Reward claim state in order: not claimable, claimable, claimed.
    /// </summary>
    CanNotGet = 0,  // 不可领取
    CanGet = 1,     // 可以领取
    Got = 2         // 已领取
}

/// <summary>
/// 邀请好友web请求状态
/// </summary>
public enum InviteFriendsStatus
{
    /// <summary>
    /// Bit flags starting at 1 &lt;&lt; 1.
    /// </summary>
    None = 0,
    GetReward = (1 << 1),
    InputCode = (1 << 2),
}

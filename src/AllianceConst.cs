/// <summary>
/// How players may join an alliance. The order gives Join the value 0, so an unset field means open
/// joining.
/// </summary>
public enum AllianceJoinType
{
    Join,           // 任意加入
    AuditJoin,      // 需要审核
    ProhibitJoin    // 禁止加入
}

/// <summary>
/// Only None is declared here, so any other authority value is an integer cast with no name.
/// </summary>
public enum AllianceAuthority
{
    None,
}

/// <summary>
/// Explicit values 0 and 1 are what goes over the wire, so don't renumber them.
/// </summary>
public enum AllianceConfirmType
{
    Reject = 0,     // 拒绝
    Accept = 1      // 接受
}

/// <summary>
/// Each request type takes its own bit, starting at 1 &lt;&lt; 1 with bit 0 unused. Statuses can be
/// OR'd into one mask to track several requests in flight, e.g. JoinAlliance | QuitAlliance is 16 +
/// 64 = 80. New entries need a fresh power of two.
/// </summary>
public enum AllianceWebStatus
{
    None = 0,

    /// <summary>
    /// 获取联盟信息接口
    /// </summary>
    GetAllianceInfo = (1 << 1),

    /// <summary>
    /// 创建联盟接口
    /// </summary>
    CreateAlliance = (1 << 2),

    /// <summary>
    /// 获取推荐联盟接口
    /// </summary>
    GetRecommendAlliance = (1 << 3),

    /// <summary>
    /// 加入联盟
    /// </summary>
    JoinAlliance = (1 << 4),

    /// <summary>
    /// 搜索联盟接口
    /// </summary>
    SearchAlliance = (1 << 5),

    /// <summary>
    /// 退出联盟
    /// </summary>
    QuitAlliance = (1 << 6),

    /// <summary>
    /// 修改联盟信息
    /// </summary>
    ModifyAlliance = (1 << 7),

    /// <summary>
    /// 修改联盟成员角色
    /// </summary>
    ChangeAllianceRole = (1 << 8),

    /// <summary>
    /// 修改成员申请
    /// </summary>
    ConfirmAllianceApplication = (1 << 9),

    /// <summary>
    /// 发送联盟邮件
    /// </summary>
    SendAllianceMail = (1 << 10),

    /// <summary>
    /// 启动联盟交易
    /// </summary>
    StartTrade = (1 << 11),

    /// <summary>
    /// 捐赠联盟交易
    /// </summary>
    DonateTrade = (1 << 12),

    /// <summary>
    /// 领取联盟交易奖励
    /// </summary>
    ClaimTradeReward = (1 << 13),

    /// <summary>
    /// 踢出成员
    /// </summary>
    KickMember = (1 << 14),
}

/// <summary>
/// 奖杯争霸web请求状态
/// </summary>
public enum CupRankWebStatus
{
    /// <summary>
    /// Flags start at 1 &lt;&lt; 1, so each pending request maps to one bit. For example,
    /// GetRankList | BattleBegin is 2 + 16 = 18.
    /// </summary>
    None = 0,   // 初始状态

    /// <summary>
    /// 获取奖杯争霸排名列表
    /// </summary>
    GetRankList = (1 << 1),

    /// <summary>
    /// 获取奖杯争霸本月奖杯数量
    /// </summary>
    GetMatchList = (1 << 2),

    /// <summary>
    /// 获取奖杯争霸防守记录
    /// </summary>
    GetDefenseLogs = (1 << 3),

    /// <summary>
    /// 奖杯争霸发起战斗
    /// </summary>
    BattleBegin = (1 << 4),

    /// <summary>
    /// 奖杯争霸更新日志新状态
    /// </summary>
    UpdateLogNew = (1 << 5),
        
    /// <summary>
    /// 获取对战敌人最新上阵信息
    /// </summary>
    GetEnemyLastBattleInfo = (1 << 6),
}

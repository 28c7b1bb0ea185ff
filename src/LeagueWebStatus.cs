/// <summary>
/// 联赛web请求状态
/// </summary>
public enum LeagueWebStatus
{
    /// <summary>
    /// Bit flags starting at 1 &lt;&lt; 1. The bit positions differ from CupRankWebStatus for
    /// same-named members.
    /// </summary>
    None = 0,   // 初始状态

    /// <summary>
    /// 获取排名列表
    /// </summary>
    GetRankList = (1 << 1),

    /// <summary>
    /// 获取防守记录
    /// </summary>
    GetDefenseLogs = (1 << 2),

    /// <summary>
    /// 发起战斗
    /// </summary>
    BattleBegin = (1 << 3),

    /// <summary>
    /// 更新日志新状态
    /// </summary>
    UpdateLogNew = (1 << 4),

    /// <summary>
    /// 获取对战敌人最新上阵信息
    /// </summary>
    GetEnemyLastBattleInfo = (1 << 5),
}

/// <summary>
/// 战斗枚举类型
/// </summary>
public enum BattleModeType
{
    /// <summary>
    /// The explicit values give each mode a fixed number. Raid1 to Raid3 are 6 to 8, one per raid
    /// tier.
    /// </summary>
    None = 0,
    CupRank = 1,    // 奖杯排位
    League = 2,     // 联赛
    PVE = 3,        // PVE
    Test = 4,       // 调试
    Trial = 5,      // 经受考验
    Raid1 = 6,      // 突袭1
    Raid2 = 7,      // 突袭2
    Raid3 = 8,      // 突袭3
}

/// <summary>
/// 战斗结果枚举类型
/// </summary>
public enum BattleResultStatus
{
    /// <summary>
    /// Ordered so a larger value is a better result: Lose is less than Draw, which is less than
    /// Win.
    /// </summary>
    None = 0,
    Lose = 1,
    Draw = 2,
    Win = 3
}

/// <summary>
/// 英雄类型
/// </summary>
public enum HeroType
{
    /// <summary>
    /// None is 0 for an unassigned side.
    /// </summary>
    None    = 0,    // none
    Self    = 1,    // 玩家
    Enemy   = 2,    // 电脑
}

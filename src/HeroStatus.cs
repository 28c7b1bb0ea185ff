/// <summary>
/// 英雄状态
/// </summary>
public enum HeroStatus
{
    /// <summary>
    /// Alive is 0, so a default-initialized hero counts as alive.
    /// </summary>
    Alive = 0,      // 存活
    Death = 1       // 死亡
}

/// <summary>
/// Hero智能管理类型
/// </summary>
public enum HeroSmartType
{
    /// <summary>
    /// Who drives the hero. None, value 0, is the unset default.
    /// </summary>
    None = 0,
    AI = 1,             // AI控制
    Replay = 2,         // 回放
    RealMan = 3         // 真人控制
}

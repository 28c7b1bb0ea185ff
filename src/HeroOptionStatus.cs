/// <summary>
/// 英雄状态管理
/// </summary>
public enum HeroOptionStatus
{    
    /// <summary>
    /// Bit flags combined per hero. Bit 0 is unused, and PartCrit is 8.
    /// </summary>
    None            = 0,        // 无状态
    NoShootEffect   = 1 << 1,   // 取消发射子弹特效
    IgnoreHurt      = 1 << 2,   // 忽略受伤
    PartCrit        = 1 << 3    // 局部暴击
}

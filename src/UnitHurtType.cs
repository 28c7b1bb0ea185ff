/// <summary>
/// 单位伤害类型
/// </summary>
public enum UnitHurtType
{
    /// <summary>
    /// Outer is 0, the default damage type.
    /// </summary>
    Outer = 0,  // 外部伤害
    Inner = 1,  // 内部伤害
}

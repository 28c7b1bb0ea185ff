/// <summary>
/// None is 0, so an unassigned equipment type reads as None.
/// </summary>
public enum EquipmentType
{
    None = 0,
    /// <summary>
    /// 武器
    /// </summary>
    Weapon = 1,
    /// <summary>
    /// 护甲
    /// </summary>
    Armor = 2
}

/// <summary>
/// The explicit values match config data, so keep them fixed.
/// </summary>
public enum EquipmentSkillType
{
    None = 0,
    PartCrit = 1,
    AllCrit = 2,
    Cure = 3,
}

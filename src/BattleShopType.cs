/// <summary>
/// Battle shop categories Weapon, Armor and Prop, plus None at zero.
/// </summary>
public enum BattleShopType
{
    None,
    Weapon,
    Armor,
    Prop
}

/// <summary>
/// The lowercase names are used as they stand. armor is 2.
/// </summary>
public enum SellObjectType
{
    /// <summary>
    /// Object
    /// </summary>
    obj = 0,

    /// <summary>
    /// 武器
    /// </summary>
    weapon = 1,

    /// <summary>
    /// 头盔
    /// </summary>
    armor = 2, 
}

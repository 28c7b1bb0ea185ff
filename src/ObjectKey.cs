/// <summary>
/// Constant string keys for resources and items, so every caller uses one spelling. Some names
/// shorten the value, as gold does for resourceGold; others, like food1 or orderPoint, match their
/// value exactly.
/// </summary>
public static class ObjectKey
{
    public const string gold = "resourceGold";
    public const string dollar = "resourceDollar";
    public const string exp = "resourceExp";
    public const string ticket = "resourceTicket";
    public const string friendshipPoint = "friendshipPoint";
    public const string honor = "resourceHonor";
    public const string speedupFuseTicket0 = "speedupFuseTicket0";
    public const string orderPoint = "orderPoint";
    public const string levelUpTicket = "levelUpTicket";
    public const string food1 = "food1";
    public const string food2 = "food2";
    public const string food3 = "food3";
}

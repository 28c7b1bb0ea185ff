/// <summary>
/// Resource type keys used as string identifiers.
/// </summary>
public class ResourceType {
    public const string gold = "resourceGold";
    public const string dollar = "resourceDollar";
    public const string exp = "resourceExp";
}

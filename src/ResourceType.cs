/// <summary>
/// Resource type keys used as string identifiers, and the ids of the same resources.
/// </summary>
public class ResourceType {
    public const int Gold = 1;
    public const int Dollar = 2;
    public const int Exp = 3;

    public const string gold = "resourceGold";
    public const string dollar = "resourceDollar";
    public const string exp = "resourceExp";
}

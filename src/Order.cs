/// <summary>
/// Holds string constants in pairs, an alert name and a stop name for each of nine features such as
/// mailbox, depot, team, bar and inn. Each value repeats its constant's name in lower camel case,
/// so matching is by exact string.
/// </summary>
public class Order
{
    public const string MailboxAlert = "mailboxAlert";
    public const string MailboxStop = "mailboxStop";
    public const string DepotAlert = "depotAlert";
    public const string DepotStop = "depotStop";
    public const string TeamAlert = "teamAlert";
    public const string TeamStop = "teamStop";
    public const string BarAlert = "barAlert";
    public const string BarStop = "barStop";
    public const string NpcOrderAlert = "npcOrderAlert";
    public const string NpcOrderStop = "npcOrderStop";
    public const string OrderAlert = "orderAlert";
    public const string OrderStop = "orderStop";
    public const string PropAlert = "propAlert";
    public const string PropStop = "propStop";
    public const string WeaponAlert = "weaponAlert";
    public const string WeaponStop = "weaponStop";
    public const string InnAlert = "innAlert";
    public const string InnStop = "innStop";
}

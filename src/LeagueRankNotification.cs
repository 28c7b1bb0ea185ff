/// <summary>
/// Notification names for league rank data reloads and rank updates.
/// </summary>
public class LeagueRankNotification
{
    public const string DataReload = "LeagueRankDataReload";
    public const string UpdateLeagueRank = "UpdateLeagueRank";
}

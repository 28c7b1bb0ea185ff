/// <summary>
/// Notification names posted by the bounty data handler.
/// </summary>
public class BountyNotification
{
    public const string DataReload = "BountyDataReload";
    public const string CollectResult = "CollectResult";
}

/// <summary>
/// Notification name constants for storage data reloads and storage upgrade results.
/// </summary>
public class StorageNotification
{
    public const string DataReload = "StorageDataReload";
    public const string UpgradeStorageResult = "UpgradeStorageResult";
}

/// <summary>
/// Notification names posted by the chest data handler after slot reloads and request results.
/// </summary>
public class ChestNotification
{
    public const string DataReload = "ChestDataReload";
    public const string UnlockChestResult = "UnlockChestResult";
    public const string OpenChestResult = "OpenChestResult";
    public const string SpeedUpUnlockResult = "SpeedUpUnlockResult";
}

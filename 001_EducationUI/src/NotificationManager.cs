using LocalNotifications;

/// <summary>
/// The device notifications that tell the player a chest or bounty is ready.
/// </summary>
public class NotificationManager : SingletonData<NotificationManager>
{
	private const int BountyUnlockId = 1;

	/// <summary>
	/// Replaces the bounty notification with one at the end of the bounty's cooldown, if it has one.
	/// </summary>
	public void ScheduleBountyUnlock()
	{
		LocalNotificationCenter.Cancel(BountyUnlockId);
		BountyData bounty = DataHandler<BountyDataHandler>.Instance.GetCacheData(BountyId.Id1);
		if (bounty != null && bounty.Status == BountyStatus.Cooldown)
		{
			LocalNotificationCenter.Schedule(BountyUnlockId, Common.LocalizedStringForKey("Your bounty chest is ready!"), bounty.remainingTime);
		}
	}
}

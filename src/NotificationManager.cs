using LocalNotifications;

/// <summary>
/// The device notifications that tell the player a chest or bounty is ready.
/// </summary>
public class NotificationManager : SingletonData<NotificationManager>
{
	private const int BountyUnlockId = 1;

	private const int ChestUnlockId = 2;

	private const int MantoUnlockId = 3;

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

	/// <summary>
	/// A chest has started to unlock: its notification is registered for the end of the unlock.
	/// </summary>
	public void ShowRegisterWhenChestUnlock()
	{
		ScheduleChestUnlock();
	}

	/// <summary>
	/// Replaces the chest notification with one at the end of the unlocking chest's time, if a chest
	/// is unlocking.
	/// </summary>
	public void ScheduleChestUnlock()
	{
		LocalNotificationCenter.Cancel(ChestUnlockId);
		ChestSlotData slot = DataHandler<ChestDataHandler>.Instance.GetUnlockingSlotData();
		if (slot != null && slot.UnlockRemainingTime > 0)
		{
			LocalNotificationCenter.Schedule(ChestUnlockId, Common.LocalizedStringForKey("Your chest is unlocked!"), slot.UnlockRemainingTime);
		}
	}

	/// <summary>
	/// A manto has started to unlock: the notification that its unlock is done replaces the last
	/// one, if the unlock takes time.
	/// </summary>
	public void ShowRegisterWhenMantoUnlock(MantoData mantoData)
	{
		LocalNotificationCenter.Cancel(MantoUnlockId);
		if (mantoData.Status == MantoStatus.Unlocking && mantoData.UnlockRemainingTime > 0)
		{
			LocalNotificationCenter.Schedule(MantoUnlockId, Common.LocalizedStringForKey("Your mine is unlocked!"), mantoData.UnlockRemainingTime);
		}
	}
}

using CommonUI;

/// <summary>
/// The tip that every fuse slot is busy, in the common alert: its title and text. Given the first
/// slot still locked, it is the slot the tip offers to unlock, and its ok unlocks it.
/// </summary>
public class UnlockedSlotWindow : SimpleAlertWindow
{
	public readonly FuseSlotData SlotData;

	public UnlockedSlotWindow(FuseSlotData slotData, string subTitle, string title) : base(subTitle, title, slotData == null ? (AlertWindowOkEvent)null : () => Unlock(slotData))
	{
		SlotData = slotData;
	}

	public UnlockedSlotWindow(string subTitle, string title) : this(null, subTitle, title)
	{
	}

	private static void Unlock(FuseSlotData slotData)
	{
		PopupManager.ProcessErrorCode(DataHandler<FuseSlotDataHandler>.Instance.WebUnlock(slotData.Id));
	}
}

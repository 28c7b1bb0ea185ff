using GameLib.NotificationCenter;

/// <summary>
/// Fires on any education tab as soon as "westShop" is unlocked and no popup is open.
/// </summary>
public class CheckChangeToWestShopTrigger : GuideTrigger
{
	private const string CheckChangeToWestShopTriggerKey = "CheckChangeToWestShopTrigger";

	public CheckChangeToWestShopTrigger()
	{
		NotificationCenter.Default.Register("EducationTabChangeNotification",
			CheckChangeToWestShopTriggerKey, ChangeToWestShopEvent);
		NotificationCenter.Default.Register("BackHomeGuideCheckNotification",
			CheckChangeToWestShopTriggerKey, ChangeToWestShopEvent);
		// Listening for system unlocks lets the guide start when the shop unlocks, not only after
		// a tab change or return home.
		NotificationCenter.Default.Register("GuideUnlockSystemNotification",
			CheckChangeToWestShopTriggerKey, ChangeToWestShopEvent);
	}
	
	private void ChangeToWestShopEvent(NotificationMessage msg)
	{
		CheckCanOperation();
	}
	
	protected override void ClearNotification()
	{
		NotificationCenter.Default.RemoveRegister("EducationTabChangeNotification",
			CheckChangeToWestShopTriggerKey, ChangeToWestShopEvent);
		NotificationCenter.Default.RemoveRegister("BackHomeGuideCheckNotification",
			CheckChangeToWestShopTriggerKey, ChangeToWestShopEvent);
		NotificationCenter.Default.RemoveRegister("GuideUnlockSystemNotification",
			CheckChangeToWestShopTriggerKey, ChangeToWestShopEvent);
	}

	/// <summary>
	/// 检查指导是否能开始
	/// </summary>
	protected override void CheckTrigger()
	{
		Triggered = false;
		if (EducationUI.EducationNode.educationNode == null)
		{
			return;
		}
		if (SingletonData<PopupManager>.Instance.GetTopWindow() != null)
		{
			return;
		}
		Triggered = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("westShop");
	}
}

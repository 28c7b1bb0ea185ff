/*
 * Decides whether the guide toward the west shop may start. Tab-change, back-home and
 * system-unlock notifications each reach the inherited CheckCanOperation through
 * ChangeToWestShopEvent, and ClearNotification removes the same three registrations under one key.
 * With the education node present and no popup on top, CheckTrigger sets Triggered to whether the
 * "westShop" system is unlocked.
 */
using GameLib.MVC.Handler;
using GameLib.NotificationCenter;

public class CheckChangeToWestShopTrigger : GuideTrigger
{
	private const string CheckChangeToWestShopTriggerKey = "CheckChangeToWestShopTrigger";

	public CheckChangeToWestShopTrigger()
	{
		NotificationCenter.Default.Register(NotificationDefine.EducationTabChangeNotification,
			CheckChangeToWestShopTriggerKey, ChangeToWestShopEvent);
		NotificationCenter.Default.Register(NotificationDefine.BackHomeGuideCheckNotification,
			CheckChangeToWestShopTriggerKey, ChangeToWestShopEvent);
		NotificationCenter.Default.Register(NotificationDefine.GuideUnlockSystemNotification,
			CheckChangeToWestShopTriggerKey, ChangeToWestShopEvent);
	}
	
	private void ChangeToWestShopEvent(NotificationMessage msg)
	{
		CheckCanOperation();
	}
	
	protected override void ClearNotification()
	{
		NotificationCenter.Default.RemoveRegister(NotificationDefine.EducationTabChangeNotification,
			CheckChangeToWestShopTriggerKey, ChangeToWestShopEvent);
		NotificationCenter.Default.RemoveRegister(NotificationDefine.BackHomeGuideCheckNotification,
			CheckChangeToWestShopTriggerKey, ChangeToWestShopEvent);
		NotificationCenter.Default.RemoveRegister(NotificationDefine.GuideUnlockSystemNotification,
			CheckChangeToWestShopTriggerKey, ChangeToWestShopEvent);
	}

	/// <summary>
	/// 检查指导是否能开始
	/// </summary>
	protected override void CheckTrigger()
	{
		// Cleared first so each early return leaves the guide off.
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

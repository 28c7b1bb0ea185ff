/*
 * Decides whether the card-pack guide may start. Three notifications reach the inherited
 * CheckCanOperation through TabChangeEvent: tab change, an animation-end message named by a
 * literal string, and back-home. ClearNotification unregisters all three under the same key.
 * CheckTrigger clears Triggered and returns early unless the education node exists, no popup is
 * open, the "cowboy" system is unlocked, the configured package has cached entries and guide 105
 * is complete. Triggered is set only after all of these pass.
 */
using GameLib.MVC.Handler;
using GameLib.NotificationCenter;

public class CheckCanOpenCardPackTrigger : GuideTrigger
{
	private const string CheckCanOpenCardPackTriggerKey = "CheckCanOpenCardPackTrigger";
	
	public CheckCanOpenCardPackTrigger()
	{
		NotificationCenter.Default.Register(NotificationDefine.EducationTabChangeNotification,
			CheckCanOpenCardPackTriggerKey, TabChangeEvent);
		NotificationCenter.Default.Register("GuideStepInMantoUnlockAniEndNotification",
			CheckCanOpenCardPackTriggerKey, TabChangeEvent);
		NotificationCenter.Default.Register(NotificationDefine.BackHomeGuideCheckNotification,
			CheckCanOpenCardPackTriggerKey, TabChangeEvent);
	}

	private void TabChangeEvent(NotificationMessage msg)
	{
		CheckCanOperation();
	}
	
	protected override void ClearNotification()
	{
		NotificationCenter.Default.RemoveRegister(NotificationDefine.EducationTabChangeNotification,
			CheckCanOpenCardPackTriggerKey, TabChangeEvent);
		NotificationCenter.Default.RemoveRegister("GuideStepInMantoUnlockAniEndNotification",
			CheckCanOpenCardPackTriggerKey, TabChangeEvent);
		NotificationCenter.Default.RemoveRegister(NotificationDefine.BackHomeGuideCheckNotification,
			CheckCanOpenCardPackTriggerKey, TabChangeEvent);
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
        
		bool cowboyUnlocked = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("cowboy");
		if (cowboyUnlocked == false)
		{
			return;
		}
        
		int packageId = GuideConfig.Trigger.CowboyPackageId;
		CowboyPackageData data = DataHandler<CowboyPackageDataHandler>.Instance.GetCacheData(packageId);
		// An empty cached package keeps the trigger off.
		if (data.Count == 0)
		{
			return;
		}
        
		// Requires another guide to have finished first, identified by a fixed id rather than by
		// config.
		bool cowboySystemUnlockedGuideComplete = DataHandler<GuideDataHandler>.Instance.GetGuideComplete(105);
		if (cowboySystemUnlockedGuideComplete == false)
		{
			return;
		}

		Triggered = true;
	}
}

/*
 * Decides whether the shortcut cowboy-upgrade guide may start. System-unlock, animation-end and
 * tab-change notifications each reach the inherited CheckCanOperation through mantoUnlockEvent,
 * and ClearNotification removes the same three. CheckTrigger clears Triggered and returns unless
 * the education node exists, no popup is open, an upgradable foreman is reported and enough food
 * kinds are held. The final value is whether "shortcutUpgradeCowboy" is unlocked.
 */
using GameLib.MVC.Handler;
using GameLib.NotificationCenter;

public class CheckCanUpgradeCowboyTrigger : GuideTrigger
{
	private const string CheckCanUpgradeCowboyTriggerKey = "CheckCanUpgradeCowboyTrigger";

	public CheckCanUpgradeCowboyTrigger()
	{
		NotificationCenter.Default.Register(NotificationDefine.GuideUnlockSystemNotification,
			CheckCanUpgradeCowboyTriggerKey, mantoUnlockEvent);
		NotificationCenter.Default.Register("GuideStepInMantoUnlockAniEndNotification",
			CheckCanUpgradeCowboyTriggerKey, mantoUnlockEvent);
		NotificationCenter.Default.Register(NotificationDefine.EducationTabChangeNotification,
			CheckCanUpgradeCowboyTriggerKey, mantoUnlockEvent);
	}

	private void mantoUnlockEvent(NotificationMessage msg)
	{
		CheckCanOperation();
	}
	
	protected override void ClearNotification()
	{
		NotificationCenter.Default.RemoveRegister(NotificationDefine.GuideUnlockSystemNotification,
			CheckCanUpgradeCowboyTriggerKey, mantoUnlockEvent);
		NotificationCenter.Default.RemoveRegister(NotificationDefine.EducationTabChangeNotification,
			CheckCanUpgradeCowboyTriggerKey, mantoUnlockEvent);
		NotificationCenter.Default.RemoveRegister("GuideStepInMantoUnlockAniEndNotification",
			CheckCanUpgradeCowboyTriggerKey, mantoUnlockEvent);
	}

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

		int mantoId = GuideConfig.Trigger.MantoId;
		// A null result means no foreman qualifies, which ends the check.
		ForemanData foreman = DataHandler<ForemanDataHandler>.Instance.getInMantoCanUpgradeForeman();
		if (foreman == null)
		{
			return;
		}
		
		int needFoodCount = GuideConfig.Trigger.FoodCount;
		// Counts food entries with a positive count, not total units: three kinds holding 5, 0 and
		// 2 give 2, which fails a configured FoodCount of 3.
		int curFoodCount = DataHandler<FoodDataHandler>.Instance.GetFoodDatas(x => x.Count > 0).Count;
		if (curFoodCount < needFoodCount)
		{
			return;
		}
		
		Triggered = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked(
			"shortcutUpgradeCowboy");
	}
}

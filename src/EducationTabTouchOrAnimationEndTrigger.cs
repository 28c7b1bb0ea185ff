/*
 * Decides whether a guide step may start: the education node must exist, no popup may be on top,
 * the unlock effect must have stopped or finished, and the configured tab must be selected, or any
 * tab when TabName is "anything". The check runs again through CheckCanOperation each time the
 * unlock-animation-end or tab-change notification arrives. ClearNotification removes both
 * registrations under the same key.
 */
using GameLib.NotificationCenter;

public class EducationTabTouchOrAnimationEndTrigger: GuideTrigger 
{
	private const string EducationTabTouchOrAnimationEndTriggerKey = "EducationTabTouchOrAnimationEndTrigger";

	public EducationTabTouchOrAnimationEndTrigger()
	{
		NotificationCenter.Default.Register("EducationTabUnlcokAnimationEndNotification", EducationTabTouchOrAnimationEndTriggerKey, TabChangeEvent);

		NotificationCenter.Default.Register(EducationUI.EducationNode.EducationTabChangeNotification, EducationTabTouchOrAnimationEndTriggerKey, TabChangeEvent);
	}



	void TabChangeEvent(GameLib.NotificationCenter.NotificationMessage msg)
	{
		CheckCanOperation();
	}

	protected override void ClearNotification() 
	{
		NotificationCenter.Default.RemoveRegister(EducationUI.EducationNode.EducationTabChangeNotification, EducationTabTouchOrAnimationEndTriggerKey, TabChangeEvent);

		NotificationCenter.Default.RemoveRegister("EducationTabUnlcokAnimationEndNotification", EducationTabTouchOrAnimationEndTriggerKey, TabChangeEvent);
	}

	protected override void CheckTrigger() 
	{
		// Reset first so that every early return below leaves the guide off.
		Triggered = false;

		if (EducationUI.EducationNode.educationNode == null)
		{
			return;
		}

		//是否有弹窗
		if (SingletonData<PopupManager>.Instance.GetTopWindow() != null)
		{
			return;
		}

		//是否没动画
		bool animationEnded = EducationUI.EducationNode.educationNode.unlockEffectStatus == EducationUI.UnlockEffectStatus.Stop || EducationUI.EducationNode.educationNode.unlockEffectStatus == EducationUI.UnlockEffectStatus.Over;
		// Only the Stop and Over effect states count as finished; any other state stays off until
		// a later notification runs the check again.
		if (!animationEnded)
		{
			return;
		}

		string tabName = GuideConfig.Trigger.TabName;
		if (tabName == "anything")
		{
			Triggered = true;
		}
		else
		{
			Triggered = tabName == EducationUI.EducationNode.educationNode.page.selectedPage;
		}
	}
}

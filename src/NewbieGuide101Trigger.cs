/*
 * Fires a newbie guide only when the education node exists, the education scene is active, no
 * popup is showing, and the configured tab is selected, or any tab when TabName is "anything". Tab
 * changes, the back-home guide check and the newbie guide notification all call one handler under
 * one public key. That handler runs CheckCanOperation again, and ClearNotification removes all
 * three registrations. Subclasses call this CheckTrigger first and then can only clear Triggered
 * further.
 */
using GameLib.NotificationCenter;

public class NewbieGuide101Trigger : GuideTrigger 
{
	public const string NewbieGuideTriggerKey = "NewbieGuideTrigger";

	public NewbieGuide101Trigger()
	{
		NotificationCenter.Default.Register(EducationUI.EducationNode.EducationTabChangeNotification, NewbieGuideTriggerKey, TabChangeEvent);

		NotificationCenter.Default.Register(GlobalController.BackHomeGuideCheckNotification, NewbieGuideTriggerKey, TabChangeEvent);
		NotificationCenter.Default.Register(GlobalController.GuideNewbieTriggerNotification, NewbieGuideTriggerKey, TabChangeEvent);

	}


	public void TabChangeEvent(GameLib.NotificationCenter.NotificationMessage msg)
	{
		CheckCanOperation();
	}

	protected override void ClearNotification() 
	{
		NotificationCenter.Default.RemoveRegister(EducationUI.EducationNode.EducationTabChangeNotification, NewbieGuideTriggerKey, TabChangeEvent);

		NotificationCenter.Default.RemoveRegister(GlobalController.BackHomeGuideCheckNotification, NewbieGuideTriggerKey, TabChangeEvent);
		NotificationCenter.Default.RemoveRegister(GlobalController.GuideNewbieTriggerNotification, NewbieGuideTriggerKey, TabChangeEvent);
	}

	protected override void CheckTrigger() 
	{
		// Start from false so that each failed check leaves the guide off.
		Triggered = false;

		if (EducationUI.EducationNode.educationNode == null)
		{
			Common.Log("养成场景没初始化");
			return;
		}

		if (!GlobalController.Instance.IsEduScene())
		{
			Common.Log("判断是否是养成场场景");
			return;
		}

		//是否有弹窗
		IPopupWindow TopWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
		if (TopWindow != null)
		{
			Common.Log("有新的弹窗");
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
		Common.Log("this.Triggered "+Triggered);
	}
}

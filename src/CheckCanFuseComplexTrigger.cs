/*
 * Decides whether a guide step may start on the education screen's trade page. Back-home and
 * tab-change notifications both reach the inherited CheckCanOperation through OnShowEvent, and
 * ClearNotification removes the same two registrations under the same key. CheckTrigger clears
 * Triggered and sets it only if all of these hold: the education node exists, the education scene
 * is active, no popup is open, the trade page is selected, the user level matches the config and
 * no related guide is complete.
 */
using GameLib.MVC.Handler;
using GameLib.NotificationCenter;
using Google.Protobuf.Collections;

public class CheckCanFuseComplexTrigger : GuideTrigger
{
	private const string CheckCanFuseComplexTriggerKey = "CheckCanFuseComplexTrigger";
	
	public CheckCanFuseComplexTrigger() 
	{
		NotificationCenter.Default.Register(NotificationDefine.BackHomeGuideCheckNotification,
			CheckCanFuseComplexTriggerKey, OnShowEvent);
		NotificationCenter.Default.Register(NotificationDefine.EducationTabChangeNotification,
			CheckCanFuseComplexTriggerKey, OnShowEvent);
	}

	private void OnShowEvent(NotificationMessage msg)
	{
		CheckCanOperation();
	}

	protected override void ClearNotification()
	{
		NotificationCenter.Default.RemoveRegister(NotificationDefine.BackHomeGuideCheckNotification,
			CheckCanFuseComplexTriggerKey, OnShowEvent);
		NotificationCenter.Default.RemoveRegister(NotificationDefine.EducationTabChangeNotification,
			CheckCanFuseComplexTriggerKey, OnShowEvent);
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
		
		if (!GlobalController.Instance.IsEduScene())
		{
			return;
		}
		
		if (SingletonData<PopupManager>.Instance.GetTopWindow() != null)
		{
			return;
		}
		
		if (EducationUI.EducationNode.educationNode.page.selectedPage != "trade")
		{
			return;
		}
		
		int curUserLevel = DataHandler<UserDataHandler>.Instance.GameUserData.userLevel;
		int guideOperateUserLevel = GuideConfig.Trigger.UserLevel;
		// Exact match, so a user above the configured level also fails.
		if (curUserLevel != guideOperateUserLevel)
		{
			return;
		}

		RepeatedField<int> relevanceIds = GuideConfig.RelevanceIds;
		foreach (int relevanceId in relevanceIds)
		{
			// Completion of any one related guide blocks this one.
			if (DataHandler<GuideDataHandler>.Instance.GetGuideComplete(relevanceId))
			{
				return;
			}
		}

		string operateTabName = GuideConfig.Trigger.TabName;
		// The page was already required to be "trade" above, so this holds only when the
		// configured TabName is "trade" too.
		Triggered = EducationUI.EducationNode.educationNode.page.selectedPage == operateTabName;
	}
}

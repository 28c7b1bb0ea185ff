/*
 * Turns on a guide when the topmost popup is a PVE battle result window for the configured stage
 * and its result status is a win. The check runs again through CheckCanOperation each time any
 * popup is shown or hidden. Both notifications share one handler and the same key used to remove
 * them.
 */
using UnityEngine;
using GameLib.NotificationCenter;

public class PVEBattleOverTrigger : GuideTrigger 
{
	private const string PVEBattleOverTriggerKey = "PVEBattleOverTrigger";
	public PVEBattleOverTrigger()
	{
		NotificationCenter.Default.Register(PopupManager.PopupWindowOnShowNotification, PVEBattleOverTriggerKey, OnShowEvent);
		NotificationCenter.Default.Register(PopupManager.PopupWindowOnHideNotification, PVEBattleOverTriggerKey, OnShowEvent);
	}



	void OnShowEvent(GameLib.NotificationCenter.NotificationMessage msg)
	{
		CheckCanOperation();
	}

	protected override void ClearNotification() 
	{
		NotificationCenter.Default.RemoveRegister(PopupManager.PopupWindowOnShowNotification, PVEBattleOverTriggerKey, OnShowEvent);
		NotificationCenter.Default.RemoveRegister(PopupManager.PopupWindowOnHideNotification, PVEBattleOverTriggerKey, OnShowEvent);
	}

	protected override void CheckTrigger() 
	{
		IPopupWindow TopWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
		BattlePVEResultWindow window = TopWindow as BattlePVEResultWindow;
		if (window != null)
		{
			Debug.Log("window.stageId: " + window.stageId);
			Debug.Log("this.GuideConfig.Trigger.StageId: " + GuideConfig.Trigger.StageId);
			Debug.Log("window.resultStatus: " + window.resultStatus);
		}
		// Win is converted with ObjectConvert.toInt, default 0, before it is compared with the
		// integer resultStatus; a top window of any other type is null after the cast and gives
		// false.
		Triggered = window != null && window.stageId == GuideConfig.Trigger.StageId && window.resultStatus == ObjectConvert.toInt(BattleResultStatus.Win, 0);
	}
}

/*
 * Guide trigger reminding the player to assign a foreman to a manto, checked when its guide-step
 * notification arrives. CheckTrigger runs a chain of guards: the education node exists, the
 * "manto" tab is selected, its list is not being dragged and no IPopupWindow is on top. It then
 * looks for an activated manto at or below the configured MantoId with no foreman. That entry must
 * not need scrolling, and guide 8 must be complete.
 */
using System.Collections.Generic;
using GameLib.NotificationCenter;
using GameLib.MVC.Handler;
using FairyGUI;
using EducationUI;

public class RemindToSetForemanTrigger : GuideTrigger {
    const string RemindToSetForemanTriggerKey = "RemindToSetForemanTrigger";
	public RemindToSetForemanTrigger() {
		NotificationCenter.Default.Register(NotificationDefine.GuideStepInRemindToSetForemanNotification, RemindToSetForemanTriggerKey, RemindToSetEvent);
    }

	void RemindToSetEvent(NotificationMessage msg) {

		CheckCanOperation();
    }

    protected override void ClearNotification() {
        NotificationCenter.Default.RemoveRegister(NotificationDefine.GuideStepInRemindToSetForemanNotification, RemindToSetForemanTriggerKey, RemindToSetEvent);
    }

	protected override void CheckTrigger() {
		Triggered = false;

		if (EducationNode.educationNode == null)
			return;
		if (EducationNode.educationNode.page.selectedPage != "manto")
			return;
		if (ScrollPane.draggingPane == EducationNode.educationNode.currentList.scrollPane)
			return;

		IPopupWindow popup = GRoot.inst.GetTopWindow() as IPopupWindow;
        if (popup != null)
			return;
		int mantoId = GuideConfig.Trigger.MantoId;
		List<MantoData> mantoDatas = DataHandler<MantoDataHandler>.Instance.ActivatedMantoDatas;
		// Sorts the returned list in place by id, descending, so the first match is the highest
		// eligible id. For example, ids 1, 2 and 3 with MantoId 2 and no foremen pick 2.
		mantoDatas.Sort((x, y) => { return -(x.id.CompareTo(y.id)); });
		bool found = false;
		int foundMantoId = 0;
		foreach (var data in mantoDatas) {
			ForemanData foreman = DataHandler<ForemanDataHandler>.Instance.GetForemanByMantoId(data.id);
			if (data.id <= mantoId && ObjectConvert.isNull(foreman)) {
				found = true;
				foundMantoId = data.id;
				break;
			}
		}
		if (!found)
			return;
		MantoNode mantoNode = EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode;
		if (mantoNode.CheckNeedScroll(foundMantoId))
			return;
		if (!DataHandler<GuideDataHandler>.Instance.GetGuideComplete(8))
			return;
		Triggered = true;
    }
}

/*
 * Guide trigger prompting the player to tap ore in the configured manto, re-checked on the
 * remind-to-set-foreman trigger notification. CheckTrigger requires the education node and no
 * IPopupWindow on top. Both the MantoId and SaveMantoId mantos must have Activate status, and
 * there must be ore whenever product lines are listed. A foreman must be on the configured manto,
 * and finally the "manto" tab must be selected.
 */
using GameLib.MVC.Handler;
using GameLib.NotificationCenter;

public class RemindToTouchMantoOreTrigger : GuideTrigger {
    const string RemindToSetForemanTriggerKey = "RemindToSetForemanTrigger";
    public RemindToTouchMantoOreTrigger() {
        NotificationCenter.Default.Register(NotificationDefine.RemindToSetForemanTriggerNotification, RemindToSetForemanTriggerKey, RemindToSetEvent);
    }

    void RemindToSetEvent(NotificationMessage msg) {

        CheckCanOperation();
    }

    protected override void ClearNotification() {
        NotificationCenter.Default.RemoveRegister(NotificationDefine.RemindToSetForemanTriggerNotification, RemindToSetForemanTriggerKey, RemindToSetEvent);
    }

    protected override void CheckTrigger() {
        Triggered = false;

        if (EducationUI.EducationNode.educationNode == null) {
            return;
        }

        IPopupWindow popup = FairyGUI.GRoot.inst.GetTopWindow() as IPopupWindow;
        if (popup != null)
            return;
        int mantoId = GuideConfig.Trigger.MantoId;
        MantoData mantoData = DataHandler<MantoDataHandler>.Instance.GetCacheData(mantoId);
        if (mantoData.Status != MantoStatus.Activate)
            return;
        //矿洞无矿石
        if (!ObjectConvert.isNull(mantoData.displayProductLineDatas)) {
            // ProductCount is summed across the display lines, stopping at the first positive
            // total. If the sum stays 0 there is no ore. When ObjectConvert.isNull reports the
            // list as null, this check is skipped and the trigger can still fire.
            long touchTimesCounter = 0;
            foreach (ProductLineData data in mantoData.displayProductLineDatas) {
                touchTimesCounter += data.ProductCount;
                if (touchTimesCounter > 0)
                    break;
            }
            if (touchTimesCounter == 0)
                return;
        }

        MantoData saveMantoData = DataHandler<MantoDataHandler>.Instance.GetCacheData(GuideConfig.Trigger.SaveMantoId);
        if (saveMantoData.Status != MantoStatus.Activate)
            return;
        ForemanData foreman = DataHandler<ForemanDataHandler>.Instance.GetForemanByMantoId(mantoData.id);
        if (foreman == null)
            return;
        Triggered = EducationUI.EducationNode.educationNode.page.selectedPage == "manto";
    }
}

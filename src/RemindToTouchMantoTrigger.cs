/*
 * Guide trigger prompting the player to unlock the next manto, re-checked on each education tab
 * change. It fires only when no activated manto has an id at or above the configured MantoId and a
 * locked manto exists that the user level allows. The first unlock cost must pass CheckEnough with
 * NO_ERROR, guide 8 must be complete and the "manto" tab must be selected.
 */
using GameLib.MVC.Handler;
using GameLib.NotificationCenter;

public class RemindToTouchMantoTrigger : GuideTrigger {
    const string RemindToTouchMantoTriggerKey = "RemindToTouchMantoTrigger";
    public RemindToTouchMantoTrigger() {
        NotificationCenter.Default.Register(NotificationDefine.EducationTabChangeNotification, RemindToTouchMantoTriggerKey, RemindToSetEvent);
    }

    void RemindToSetEvent(NotificationMessage msg) {

        CheckCanOperation();
    }

    protected override void ClearNotification() {
        NotificationCenter.Default.RemoveRegister(NotificationDefine.EducationTabChangeNotification, RemindToTouchMantoTriggerKey, RemindToSetEvent);
    }

    protected override void CheckTrigger() {
        Triggered = false;

        // Any activated manto with id >= MantoId means the target is already reached. For example,
        // MantoId 3 with activated ids 1, 2 and 4 finds 4 and stops.
        MantoData mantoData = DataHandler<MantoDataHandler>.Instance.ActivatedMantoDatas.Find(x => { return (x.id >= GuideConfig.Trigger.MantoId); });
        if (mantoData != null)
            return;
        MantoData nextManto = DataHandler<MantoDataHandler>.Instance.GetLockedMantoData();
        if (nextManto == null)
            return;
        if (!nextManto.canUnlockByUserLevel)
            return;
        ObjectKeyCount cost = ConfigHandler<CostDataHandler>.Instance.GetFirstCost(nextManto.unlockCostId);
        if (ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(cost) != ServerErrorCode.NO_ERROR)
            return;

        if (!DataHandler<GuideDataHandler>.Instance.GetGuideComplete(8))
            return;

        Triggered = EducationUI.EducationNode.educationNode.page.selectedPage == "manto";
    }

}

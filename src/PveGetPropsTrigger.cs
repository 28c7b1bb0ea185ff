/*
 * Runs a guide trigger that reevaluates whenever the player returns home, changes the education
 * tab or closes a popup window; each notification goes to the inherited CheckCanOperation, and
 * CheckTrigger decides the Triggered flag from the education node, the top window, recovery data
 * and PVE progress.
 */
using FairyGUI;
using GameLib.NotificationCenter;
using GameLib.MVC.Handler;

public class PveGetPropsTrigger : GuideTrigger
{
    /// <summary>
    /// One key serves both registration and removal, so the two must match.
    /// </summary>
    private const string PveGetPropsTriggerKey = "PveGetPropsTrigger";

    public PveGetPropsTrigger()
    {
        NotificationCenter.Default.Register(NotificationDefine.BackHomeGuideCheckNotification,
            PveGetPropsTriggerKey, UnlockEvent);
        NotificationCenter.Default.Register(NotificationDefine.EducationTabChangeNotification,
            PveGetPropsTriggerKey, UnlockEvent);
        NotificationCenter.Default.Register(NotificationDefine.PopupWindowOnHideNotification,
            PveGetPropsTriggerKey, UnlockEvent);
    }

    private void UnlockEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    /// <summary>
    /// Removes exactly the three registrations made in the constructor; a missing pair would keep
    /// calling UnlockEvent.
    /// </summary>
    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister(NotificationDefine.BackHomeGuideCheckNotification,
            PveGetPropsTriggerKey, UnlockEvent);
        NotificationCenter.Default.RemoveRegister(NotificationDefine.EducationTabChangeNotification,
            PveGetPropsTriggerKey, UnlockEvent);
        NotificationCenter.Default.RemoveRegister(NotificationDefine.PopupWindowOnHideNotification,
            PveGetPropsTriggerKey, UnlockEvent);
    }

    /// <summary>
    /// Requires no popup, a recovery list, PVE progress at or past the configured stage, and the
    /// battle tab.
    /// </summary>
    protected override void CheckTrigger()
    {
        // Reset first so every early return leaves the trigger off.
        Triggered = false;
        // Guards the dereference of educationNode.page below.
        if (EducationUI.EducationNode.educationNode == null) return;
        // The as cast yields null for windows that are not IPopupWindow.
        var topWindow = GRoot.inst.GetTopWindow() as IPopupWindow;
        if (topWindow != null) return;
        var recoveryList = DataHandler<SpeedUpPropsDataHandler>.Instance.GetRecoverDataListWithCount();

        // Only a null list blocks; an empty list still passes.
        if (recoveryList == null) return;

        var stageId = GuideConfig.Trigger.StageId;
        var curId = DataHandler<PveDataHandler>.Instance.PveUserData.StageId;
        // Reaching the configured stage is enough, e.g. configured 5 and current 7 fires.
        if (curId < stageId) return;
        if (EducationUI.EducationNode.educationNode.page.selectedPage != "battle") return;
        Triggered = true;
    }
}

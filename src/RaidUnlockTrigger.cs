/*
 * Guide trigger for the raid entry. It is re-checked on an education tab change, a system-unlock
 * notice or a back-home guide check, and all three go to one handler that calls the base
 * CheckCanOperation. CheckTrigger sets Triggered only when the education node exists, no window is
 * on top and "raidEntry" is unlocked.
 */
using GameLib.MVC.Handler;
using GameLib.NotificationCenter;

public class RaidUnlockTrigger : GuideTrigger {
    const string RaidUnlockTriggerKey = "RaidUnlockTrigger";
    public RaidUnlockTrigger() {
        NotificationCenter.Default.Register(NotificationDefine.EducationTabChangeNotification, RaidUnlockTriggerKey, TabChangeEvent);
        NotificationCenter.Default.Register(NotificationDefine.GuideUnlockSystemNotification, RaidUnlockTriggerKey, TabChangeEvent);
        NotificationCenter.Default.Register(NotificationDefine.BackHomeGuideCheckNotification, RaidUnlockTriggerKey, TabChangeEvent);
    }
    void TabChangeEvent(NotificationMessage msg) {
        CheckCanOperation();
    }

    protected override void ClearNotification() {
        NotificationCenter.Default.RemoveRegister(NotificationDefine.EducationTabChangeNotification, RaidUnlockTriggerKey, TabChangeEvent);
        NotificationCenter.Default.RemoveRegister(NotificationDefine.GuideUnlockSystemNotification, RaidUnlockTriggerKey, TabChangeEvent);
        NotificationCenter.Default.RemoveRegister(NotificationDefine.BackHomeGuideCheckNotification, RaidUnlockTriggerKey, TabChangeEvent);
    }

    protected override void CheckTrigger() {
        // Reset first so that every early return below leaves the trigger off.
        Triggered = false;

        if (EducationUI.EducationNode.educationNode == null) {
            return;
        }
        // Any top window reported by PopupManager blocks the guide, whatever its type.
        if (SingletonData<PopupManager>.Instance.GetTopWindow() != null) {
            return;
        }
        Triggered = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("raidEntry", null);
    }
    

}

/*
 * Guide trigger that fires once the battle tab system is unlocked. The constructor registers for
 * the unlock-system guide notification, and each notification rechecks the trigger.
 * ClearNotification removes that same registration.
 */
using GameLib.NotificationCenter;
using GameLib.MVC.Handler;

public class UnlockBattleSystemTrigger : GuideTrigger
{
    private const string UnlockBattleSystemTriggerKey = "UnlockBattleSystemTrigger";
    public UnlockBattleSystemTrigger()
    {
        NotificationCenter.Default.Register(NotificationDefine.GuideUnlockSystemNotification, UnlockBattleSystemTriggerKey, UnlockSystemDataReloadEvent);
    }
    private void UnlockSystemDataReloadEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }
    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister(NotificationDefine.GuideUnlockSystemNotification, UnlockBattleSystemTriggerKey, UnlockSystemDataReloadEvent);
    }
    protected override void CheckTrigger()
    {
        // Triggered stays false while the education node is missing or a popup is open.
        Triggered = false;
        if (EducationUI.EducationNode.educationNode == null) return;
        if (SingletonData<PopupManager>.Instance.GetTopWindow() != null) return;
        Triggered = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("battleTab", null);
    }
}

/*
 * Runs a guide trigger for the speed-up props system that listens for returning home, a system
 * unlock and an education tab change, each handled by the inherited CheckCanOperation;
 * CheckTrigger then sets Triggered from the education tab, the top window and the unlock data.
 */
using FairyGUI;
using GameLib.NotificationCenter;
using GameLib.MVC.Handler;

public class SpeedUpPropsUnlockTrigger : GuideTrigger
{
    /// <summary>
    /// One key serves both registration and removal, so the two must match.
    /// </summary>
    private const string SpeedUpPropsUnlockTriggerKey = "SpeedUpPropsUnlockTrigger";

    public SpeedUpPropsUnlockTrigger()
    {
        NotificationCenter.Default.Register(NotificationDefine.BackHomeGuideCheckNotification,
            SpeedUpPropsUnlockTriggerKey, UnlockEvent);
        NotificationCenter.Default.Register(NotificationDefine.GuideUnlockSystemNotification,
            SpeedUpPropsUnlockTriggerKey, UnlockEvent);
        NotificationCenter.Default.Register(NotificationDefine.EducationTabChangeNotification,
            SpeedUpPropsUnlockTriggerKey, UnlockEvent);
    }

    private void UnlockEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    /// <summary>
    /// Removes all three registrations from the constructor, keeping the pairs in step.
    /// </summary>
    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister(NotificationDefine.BackHomeGuideCheckNotification,
            SpeedUpPropsUnlockTriggerKey, UnlockEvent);
        NotificationCenter.Default.RemoveRegister(NotificationDefine.GuideUnlockSystemNotification,
            SpeedUpPropsUnlockTriggerKey, UnlockEvent);
        NotificationCenter.Default.RemoveRegister(NotificationDefine.EducationTabChangeNotification,
            SpeedUpPropsUnlockTriggerKey, UnlockEvent);
    }

    /// <summary>
    /// Requires the trade tab, no popup on top and the speedUpProps system unlocked; each of the
    /// three notifications runs the same check.
    /// </summary>
    protected override void CheckTrigger()
    {
        // Reset first so every early return leaves the trigger off.
        Triggered = false;
        // Guards the page lookup on the next line.
        if (EducationUI.EducationNode.educationNode == null) return;
        if (EducationUI.EducationNode.educationNode.page.selectedPage != "trade") return;
        // Only windows implementing IPopupWindow block; other FairyGUI windows on top do not.
        var topWindow = GRoot.inst.GetTopWindow() as IPopupWindow;
        if (topWindow != null) return;

        // The unlock flag is read only after the UI conditions pass.
        if (!DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("speedUpProps", null)) return;

        Triggered = true;
    }
}

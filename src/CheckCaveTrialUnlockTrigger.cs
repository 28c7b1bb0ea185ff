/*
 * Fires the cave of trials guide once the "caveOfTrials" system reports unlocked, re-checking when
 * a system-unlock guide notification or the home-return guide check arrives. Besides the unlock,
 * it requires the education node to exist and no popup window to be on top.
 */
using GameLib.MVC.Handler;
using GameLib.NotificationCenter;


using NotificationMessage = GameLib.NotificationCenter.NotificationMessage;

public class CheckCaveTrialUnlockTrigger : GuideTrigger
{
    private const string CheckCaveTrialUnlockTriggerKey = @"CheckCaveTrialUnlockTrigger";
    
    public CheckCaveTrialUnlockTrigger():base()
    { 
        NotificationCenter.Default.Register(NotificationDefine.GuideUnlockSystemNotification, CheckCaveTrialUnlockTriggerKey, TabChangeEvent);	
        NotificationCenter.Default.Register(NotificationDefine.BackHomeGuideCheckNotification, CheckCaveTrialUnlockTriggerKey, TabChangeEvent);	
    }

    private void TabChangeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
	}

    protected override void ClearNotification()
    {
        var center = NotificationCenter.Default;
        center.RemoveRegister(NotificationDefine.GuideUnlockSystemNotification, CheckCaveTrialUnlockTriggerKey, TabChangeEvent);
        center.RemoveRegister(NotificationDefine.BackHomeGuideCheckNotification, CheckCaveTrialUnlockTriggerKey, TabChangeEvent);
    }

    override protected void CheckTrigger()
    {
        this.Triggered = false;

        if(EducationUI.EducationNode.educationNode == null) return;

        // While a popup is open this check leaves Triggered false, and it runs again on the next
        // subscribed notification.
        if(PopupManager.Instance.GetTopWindow() != null) return;

        this.Triggered = UnlockSystemDataHandler.Instance.isSystemUnlocked("caveOfTrials", null);
    }
}

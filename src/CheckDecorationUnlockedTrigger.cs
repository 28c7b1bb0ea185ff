/*
 * Fires the decoration guide when the "decoration" system is unlocked and the player is on the
 * education UI's "weapon" page with no popup on top. It re-checks on four notifications: system
 * unlock, the home-return guide check, an education tab change and the end of an education tab
 * unlock animation, so the guide can appear whichever of these happens last.
 */
using GameLib.MVC.Handler;
using GameLib.NotificationCenter;


using NotificationMessage = GameLib.NotificationCenter.NotificationMessage;


public class CheckDecorationUnlockedTrigger : GuideTrigger
{
    private const string CheckDecorationUnlockedTriggerKey = @"CheckDecorationUnlockedTrigger";
    
    public CheckDecorationUnlockedTrigger():base()
    { 
        NotificationCenter.Default.Register(NotificationDefine.GuideUnlockSystemNotification, CheckDecorationUnlockedTriggerKey, TabChangeEvent);	
        NotificationCenter.Default.Register(NotificationDefine.BackHomeGuideCheckNotification, CheckDecorationUnlockedTriggerKey, TabChangeEvent);	
        NotificationCenter.Default.Register(NotificationDefine.EducationTabChangeNotification, CheckDecorationUnlockedTriggerKey, TabChangeEvent);	
        NotificationCenter.Default.Register("EducationTabUnlcokAnimationEndNotification", CheckDecorationUnlockedTriggerKey, TabChangeEvent);	
    }

    private void TabChangeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
	}

    protected override void ClearNotification()
    {
        var center = NotificationCenter.Default;
        // Each registration made in the constructor is removed here with the same name, key and
        // handler, so any name added to the constructor needs a matching line here.
        center.RemoveRegister("EducationTabUnlcokAnimationEndNotification", CheckDecorationUnlockedTriggerKey, TabChangeEvent);
        center.RemoveRegister(NotificationDefine.GuideUnlockSystemNotification, CheckDecorationUnlockedTriggerKey, TabChangeEvent);
        center.RemoveRegister(NotificationDefine.BackHomeGuideCheckNotification, CheckDecorationUnlockedTriggerKey, TabChangeEvent);
        center.RemoveRegister(NotificationDefine.EducationTabChangeNotification, CheckDecorationUnlockedTriggerKey, TabChangeEvent);	
    }

    override protected void CheckTrigger()
    {
        this.Triggered = false;

        if(EducationUI.EducationNode.educationNode == null) return;

        if(EducationUI.EducationNode.educationNode.page.selectedPage != "weapon") return;

        if(PopupManager.Instance.GetTopWindow() != null) return;

        this.Triggered = UnlockSystemDataHandler.Instance.isSystemUnlocked("decoration", null);
    }   
}

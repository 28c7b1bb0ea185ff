/*
 * Decides when the guide for speeding up a foreman's skill cooldown may start. Three notifications
 * (the foreman cooldown one, an education tab change and the home-return guide check) all go to
 * the same handler, which asks the base class to re-check. CheckTrigger requires the education
 * node to exist, no popup on top, the configured tab to be the selected page, the
 * "foremanSkillRefresh" system to be unlocked and some foreman in a manto to be cooling down.
 */
using GameLib.MVC.Handler;
using GameLib.NotificationCenter;


using NotificationMessage = GameLib.NotificationCenter.NotificationMessage;
using NotificationDelegate = GameLib.NotificationCenter.NotificationDelegate;


public class CheckCanSpeedupCowboySkillTrigger : GuideTrigger
{
    private const string CheckCanSpeedupCowboySkillTriggerKey = @"CheckCanSpeedupCowboySkillTrigger";
    
    public CheckCanSpeedupCowboySkillTrigger():base()
    {
        NotificationCenter.Default.Register("GuideTriggerForemanCooldownNotification", CheckCanSpeedupCowboySkillTriggerKey, CowboySkillEvent);
        NotificationCenter.Default.Register(NotificationDefine.EducationTabChangeNotification, CheckCanSpeedupCowboySkillTriggerKey, CowboySkillEvent);	
        NotificationCenter.Default.Register(NotificationDefine.BackHomeGuideCheckNotification, CheckCanSpeedupCowboySkillTriggerKey, CowboySkillEvent);  
    }

    private void CowboySkillEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        var center = NotificationCenter.Default;
        center.RemoveRegister("GuideTriggerForemanCooldownNotification", CheckCanSpeedupCowboySkillTriggerKey, CowboySkillEvent);
        center.RemoveRegister(NotificationDefine.EducationTabChangeNotification, CheckCanSpeedupCowboySkillTriggerKey, CowboySkillEvent);
        center.RemoveRegister(NotificationDefine.BackHomeGuideCheckNotification, CheckCanSpeedupCowboySkillTriggerKey, CowboySkillEvent);	
    }

    override protected void CheckTrigger()
    {
        this.Triggered = false;

        if(EducationUI.EducationNode.educationNode == null) return;

        if(PopupManager.Instance.GetTopWindow() != null) return;
        // TabName comes from the guide config, so config data alone decides which education page
        // this trigger watches.
        if(this.GuideConfig.Trigger.TabName != EducationUI.EducationNode.educationNode.page.selectedPage) return;

        if(!UnlockSystemDataHandler.Instance.isSystemUnlocked(@"foremanSkillRefresh", null)) return;

        if(ForemanDataHandler.Instance.GetCooldownForemanInManto() == null) return;

        this.Triggered = true;
    }
}

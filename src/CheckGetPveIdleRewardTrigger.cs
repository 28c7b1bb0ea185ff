/*
 * Starts the guide for collecting idle PVE rewards when the PVE adventure window is the top popup
 * and the player's current PVE chapter and stage both equal those in the trigger config. Its only
 * check point is the popup-shown notification, so it is evaluated as windows open.
 */
using GameLib.MVC.Handler;
using GameLib.NotificationCenter;


using NotificationMessage = GameLib.NotificationCenter.NotificationMessage;
using NotificationDelegate = GameLib.NotificationCenter.NotificationDelegate;


public class CheckGetPveIdleRewardTrigger : GuideTrigger
{
    private const string CheckGetPveIdleRewardTriggerKey = @"CheckGetPveIdleRewardTrigger";
    
    public CheckGetPveIdleRewardTrigger():base()
    {
        NotificationCenter.Default.Register(NotificationDefine.PopupWindowOnShowNotification, CheckGetPveIdleRewardTriggerKey, OnShowEvent);
    }

    private void OnShowEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister(NotificationDefine.PopupWindowOnShowNotification, CheckGetPveIdleRewardTriggerKey, OnShowEvent);
    }

    override protected void CheckTrigger()
    {
        this.Triggered = false;

        if(EducationUI.EducationNode.educationNode == null) return;

        // The as-cast yields null when the top window is of another type or absent, which the
        // isNull check is there to catch.
        PVEAdventureWindow window = PopupManager.Instance.GetTopWindow() as PVEAdventureWindow;
        if(window.isNull()) return;

        int chapterID = this.GuideConfig.Trigger.ChapterId;
        int stageID   = this.GuideConfig.Trigger.StageId;

        PveData pveData = PveDataHandler.Instance.PveUserData;
        bool chapterMatches = pveData.ChapterId == chapterID;
        bool stageMatches = pveData.StageId   == stageID;

        if(!chapterMatches || !stageMatches) return;

        this.Triggered = true;
    }
}

/*
 * Decides when the guide for unlocking one particular manto may start, re-checking on education
 * tab changes, user and resource data reloads and the home-return guide check, since any of these
 * can change cost or lock status. The manto is chosen by the config's MantoId. The trigger fires
 * only while that manto is still locked, its first unlock cost is affordable, guide 13 is not
 * complete and the manto reports it can be unlocked at the user's level.
 */
using GameLib.MVC.Handler;
using GameLib.NotificationCenter;


using NotificationMessage = GameLib.NotificationCenter.NotificationMessage;


public class CheckCanUnlockMantoTrigger : GuideTrigger
{
    private const string CheckCanUnlockMantoTriggerKey = @"CheckCanUnlockMantoTrigger";
    
    public CheckCanUnlockMantoTrigger():base()
    { 
        NotificationCenter.Default.Register(NotificationDefine.EducationTabChangeNotification, CheckCanUnlockMantoTriggerKey, TabChangeEvent);	
        NotificationCenter.Default.Register(UserDataHandler.DataReload, CheckCanUnlockMantoTriggerKey, TabChangeEvent);	
        NotificationCenter.Default.Register(ResourceDataHandler.DataReload, CheckCanUnlockMantoTriggerKey, TabChangeEvent);
        NotificationCenter.Default.Register(NotificationDefine.BackHomeGuideCheckNotification, CheckCanUnlockMantoTriggerKey, TabChangeEvent);	
    }

    private void TabChangeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
	}

    protected override void ClearNotification()
    {
        var center = NotificationCenter.Default;
        center.RemoveRegister(NotificationDefine.EducationTabChangeNotification, CheckCanUnlockMantoTriggerKey, TabChangeEvent);
        center.RemoveRegister(UserDataHandler.DataReload, CheckCanUnlockMantoTriggerKey, TabChangeEvent);
        center.RemoveRegister(ResourceDataHandler.DataReload, CheckCanUnlockMantoTriggerKey, TabChangeEvent);
        center.RemoveRegister(NotificationDefine.BackHomeGuideCheckNotification, CheckCanUnlockMantoTriggerKey, TabChangeEvent);	
    }

    override protected void CheckTrigger()
    {
        this.Triggered = false;

        if(EducationUI.EducationNode.educationNode == null) return;

        if(PopupManager.Instance.GetTopWindow() != null) return;

        int mantoID = this.GuideConfig.Trigger.MantoId;
        // A MantoId of 0 means no manto is configured, so the trigger stays off.
        if(mantoID == 0) return;

        MantoData data = MantoDataHandler.Instance.GetCacheData(mantoID);
        if(data == null) return;

		// Only the first cost entry under the manto's unlock cost id is checked, and any result
		// from CheckEnough other than NO_ERROR blocks the trigger.
		ObjectKeyCount cost = CostDataHandler.Instance.GetFirstCost(data.unlockCostId);
        ServerErrorCode error = ObjectDataHandler.Instance.CheckEnough(cost);

        if(error != ServerErrorCode.NO_ERROR) return;
        if(data.Status != MantoStatus.Locked) return;

        if(GuideDataHandler.Instance.GetGuideComplete(13)) return;

        this.Triggered = data.canUnlockByUserLevel;
    }
}

/*
 * Decides when the guide for hiring a foreman into a manto may start, re-checking whenever the
 * education tab changes or the home-return guide check is broadcast. CheckTrigger walks a chain of
 * guards and, once all pass, stores the chosen free manto's id in the guide config's extra data
 * for the guide to use, then sets Triggered.
 */
using System.Collections.Generic;
using GameLib.MVC.Handler;
using GameLib.NotificationCenter;


using NotificationMessage = GameLib.NotificationCenter.NotificationMessage;

public class CheckCanHireForemanMantoTrigger : GuideTrigger
{
    private const string CheckCanHireForemanMantoTriggerKey = @"CheckCanHireForemanMantoTrigger";
    
    public CheckCanHireForemanMantoTrigger():base()
    { 
        NotificationCenter.Default.Register(NotificationDefine.EducationTabChangeNotification, CheckCanHireForemanMantoTriggerKey, TabChangeEvent);	
        NotificationCenter.Default.Register(NotificationDefine.BackHomeGuideCheckNotification, CheckCanHireForemanMantoTriggerKey, TabChangeEvent);	
    }

    private void TabChangeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
	}

    protected override void ClearNotification()
    {
        var center = NotificationCenter.Default;
        center.RemoveRegister(NotificationDefine.EducationTabChangeNotification, CheckCanHireForemanMantoTriggerKey, TabChangeEvent);
        center.RemoveRegister(NotificationDefine.BackHomeGuideCheckNotification, CheckCanHireForemanMantoTriggerKey, TabChangeEvent);	
    }

    override protected void CheckTrigger()
    {
        this.Triggered = false;

        var preGuideIds = this.GuideConfig.Trigger.GuideIds;
        // With no prerequisite guides configured, the trigger can never fire; it does not fire
        // unconditionally.
        if(preGuideIds == null || preGuideIds.Count == 0) return;

        foreach(var id in preGuideIds)
        {
            // Every prerequisite must be complete: with GuideIds [3, 5] and guide 5 unfinished,
            // the loop returns and Triggered stays false.
            if(!GuideDataHandler.Instance.GetGuideComplete(id)) return;
        }

        if(EducationUI.EducationNode.educationNode == null) return;

        if(PopupManager.Instance.GetTopWindow() != null) return;

        List<ForemanData> foremanList = ForemanDataHandler.Instance.GetFreeForemans();
        if(foremanList.Count == 0) return;

        MantoData mantoData = MantoDataHandler.Instance.getFreeManto();
        if(mantoData == null) return;

        if(GuideDataHandler.Instance.GetGuideComplete(13)) return;

        // Extra data is cleared first so that a mantoId from an earlier check is not left beside
        // the new one.
        this.GuideConfig.ClearExtraData();
        this.GuideConfig.ExtraData.Add("mantoId", mantoData.id);

        this.Triggered = true;
    }
}

/*
 * Decides whether the exchange guide may start, checked only when the exchange unlock animation
 * begins, the single notification it registers. CheckTrigger clears Triggered and requires the
 * education node to exist, the "trade" page to be selected with its trade node of type "order", no
 * popup to be open and no related guide to be complete. Triggered then mirrors the trade handler's
 * exchange-unlocked flag.
 */
using GameLib.NotificationCenter;
using Google.Protobuf.Collections;

public class CheckExchangeUnlockedTrigger : GuideTrigger
{
     private const string CheckExchangeUnlockedTriggerKey = "CheckExchangeUnlockedTrigger";
    public CheckExchangeUnlockedTrigger()
    {
        NotificationCenter.Default.Register("GuideUnlockExchangeAniBeginNotification",
            CheckExchangeUnlockedTriggerKey, ExchangeAniBeginEvent);
    }
    
    private void ExchangeAniBeginEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("GuideUnlockExchangeAniBeginNotification",
            CheckExchangeUnlockedTriggerKey, ExchangeAniBeginEvent);
    }
    
    /// <summary>
    /// 检查指导是否能开始
    /// </summary>
    protected override void CheckTrigger()
    {
	    Triggered = false;
	    if (EducationUI.EducationNode.educationNode == null)
	    {
		    return;
	    }
	    
	    if (EducationUI.EducationNode.educationNode.page.selectedPage != "trade")
	    {
		    return;
	    }

	    // Both the page and the trade sub-view must match, so being on the trade page with another
	    // type is not enough.
	    if (EducationUI.EducationNode.educationNode.tradeNode.type != "order")
	    {
		    return;
	    }
	    
	    if (SingletonData<PopupManager>.Instance.GetTopWindow() != null)
	    {
		    return;
	    }

	    RepeatedField<int> relevanceIds = GuideConfig.RelevanceIds;
	    foreach (int relevanceId in relevanceIds)
	    {
		    if (DataHandler<GuideDataHandler>.Instance.GetGuideComplete(relevanceId))
		    {
			    return;
		    }
	    }
	    
	    Triggered = DataHandler<TradeDataHandler>.Instance.isExchangeUnlocked();
    }
}

/*
 * Starts a guide after a super order is completed, provided the education UI is open on its
 * "trade" page and no popup is on top.
 */
using GameLib.NotificationCenter;


using NotificationMessage = GameLib.NotificationCenter.NotificationMessage;


public class CheckCompleteSuperOrderTrigger : GuideTrigger
{
    private const string CheckCompleteSuperOrderTriggerKey = @"CheckCompleteSuperOrderTrigger";

    public CheckCompleteSuperOrderTrigger():base()
    {
        NotificationCenter.Default.Register(OrderDataHandler.CompleteResult, CheckCompleteSuperOrderTriggerKey, CompleteTradeResultEvent);
    }

    private void CompleteTradeResultEvent(NotificationMessage msg)
    {
        // The order completion result carries its request as the message source; the request's
        // userData, read as a bool that defaults to false, marks a super order, and only then is
        // the re-check requested.
        GameHTTP.WebSocketRequest request = msg.Source as GameHTTP.WebSocketRequest;
        bool isSuper = request.userData.toBool(false);
        if(isSuper)
        {
            CheckCanOperation();
        }
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister(OrderDataHandler.CompleteResult, CheckCompleteSuperOrderTriggerKey, CompleteTradeResultEvent);
    }

    override protected void CheckTrigger()
    {
        this.Triggered = false;

        if(EducationUI.EducationNode.educationNode == null) return;

        if(EducationUI.EducationNode.educationNode.page.selectedPage != "trade") return;

        if(PopupManager.Instance.GetTopWindow() != null) return;

        this.Triggered = true;
    }   
}

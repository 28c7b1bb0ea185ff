/*
 * Guide trigger for unlocking a locked manto, rechecked each time a popup window hides.
 * CheckTrigger requires the education node and no popup on top. The player must be able to pay the
 * manto's first unlock cost, and the trade page must be selected. An order unlocked at exactly the
 * user's level, with an ore id other than 1, must exist but be unaffordable. The result then
 * follows the manto's canUnlockByUserLevel flag.
 */
using GameLib.NotificationCenter;
using GameLib.MVC.Handler;

public class SecondGuideOpenMantoTrigger : GuideTrigger
{
    private const string CheckCanUnlockMantoTriggerKey = "CheckCanUnlockMantoTrigger";

    public SecondGuideOpenMantoTrigger()
    {
        NotificationCenter.Default.Register(NotificationDefine.PopupWindowOnHideNotification,
            CheckCanUnlockMantoTriggerKey, TabChangeEvent);
    }

    private void TabChangeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister(NotificationDefine.PopupWindowOnHideNotification,
            CheckCanUnlockMantoTriggerKey, TabChangeEvent);
    }

    protected override void CheckTrigger()
    {
        Triggered = false;
        if (EducationUI.EducationNode.educationNode == null) return;

        // Any open popup blocks the check; a later hide notification runs it again.
        if (SingletonData<PopupManager>.Instance.GetTopWindow() != null) return;

        var lockedManto = DataHandler<MantoDataHandler>.Instance.GetLockedMantoData();
        if (lockedManto == null) return;

        // Only the first cost entry of the unlock cost id is checked for enough resources.
        var cost = ConfigHandler<CostDataHandler>.Instance.GetFirstCost(lockedManto.unlockCostId);

        if (ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(cost) != ServerErrorCode.NO_ERROR) return;
        if (EducationUI.EducationNode.educationNode.page.selectedPage != "trade") return;

        var userLevel = DataHandler<UserDataHandler>.Instance.GameUserData.userLevel;

        // Find returns the first matching order in list order, or null.
        var order = DataHandler<OrderDataHandler>.Instance.OrderDatas.Find(x => x.UnlockLevel == userLevel && x.OreId != 1);
        
        if(order == null)
            return;
 
        // An order the player can already fulfill suppresses the guide.
        if (ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(order.Request) == ServerErrorCode.NO_ERROR)
            return;        

        Triggered = lockedManto.canUnlockByUserLevel;
    }
}

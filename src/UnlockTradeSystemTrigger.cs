/*
 * Guide trigger for the trade tab, rechecked on each unlock-trade-tab guide notification. It fires
 * only when the trade tab is unlocked. It also needs the displayed ore total to reach the
 * configured ore count, or an activated manto id at or above the configured manto id.
 */
using GameLib.NotificationCenter;

public class UnlockTradeSystemTrigger : GuideTrigger
{
    private const string UnlockTradeSystemTriggerKey = "UnlockTradeSystemTrigger";
    public UnlockTradeSystemTrigger()
    {
        NotificationCenter.Default.Register("GuideStepUnlockTradeTabNotification", UnlockTradeSystemTriggerKey, OreDataReloadEvent);
    }
    private void OreDataReloadEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }
    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("GuideStepUnlockTradeTabNotification", UnlockTradeSystemTriggerKey, OreDataReloadEvent);
    }
    protected override void CheckTrigger()
    {
        Triggered = false;
        if (EducationUI.EducationNode.educationNode == null) return;
        if (SingletonData<PopupManager>.Instance.GetTopWindow() != null) return;
        var mantoId = GuideConfig.Trigger.MantoId;
        // Non-null once any activated manto id reaches MantoId, e.g. MantoId 3 with activated ids
        // 1 and 4 finds 4.
        var activatedMantoData = DataHandler<MantoDataHandler>.Instance.ActivatedMantoDatas.Find(x => x.id >= mantoId);
        var oreCount = GuideConfig.Trigger.OreCount;

        // Either condition suffices; with neither, Triggered keeps the false set at the start.
        if (DataHandler<OreDataHandler>.Instance.GetDisplayTotalCount() >= oreCount || activatedMantoData != null)
        {
            Triggered = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("tradeTab", null);
        }
    }
}

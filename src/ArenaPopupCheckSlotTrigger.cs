/*
 * Activates a guide step when the popup named in the trigger config is on top and the chest slot
 * at the configured index holds a locked chest whose free flag matches the config. The constructor
 * subscribes to the rank-up animation end notification so the check runs again then, and
 * ClearNotification removes that subscription.
 */
using System.Collections.Generic;
using GameLib.NotificationCenter;

/// <summary>
/// 竞技场弹窗检查宝箱槽
/// </summary>
public class ArenaPopupCheckSlotTrigger : GuideTrigger
{
    public  ArenaPopupCheckSlotTrigger()
    {
        // Each time this notification fires, CheckCanOperation runs again; the registration lasts
        // until ClearNotification removes it.
        NotificationCenter.Default.Register("LeagueRankUpAnimationEndNotification", this, (NotificationMessage msg) => {
            CheckCanOperation();
        });
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("LeagueRankUpAnimationEndNotification", this);
    }

    protected override void CheckTrigger()
    {
        string resourceName = DictionaryConvert.stringValue(GuideData.TriggerConfig, "resourceName");
        IPopupWindow topWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
        bool canTrigger = false;
        if (topWindow != null && topWindow.ResourceName == resourceName)
        {
            //最顶层有对应名字的弹窗 才检测是否有对应的宝箱
            int slotIndex = DictionaryConvert.intValue(GuideData.TriggerConfig, "slotIndex");
            bool isFree = DictionaryConvert.boolValue(GuideData.TriggerConfig, "isFree");
            List<ChestSlotData> chestSlotDatas = DataHandler<ChestDataHandler>.Instance.ChestSlotDatas;
            // With no slot data loaded, canTrigger stays false.
            if (chestSlotDatas.Count > 0)
            {
                ChestSlotData data = ListConvert.objectValue<ChestSlotData>(chestSlotDatas,slotIndex);
                if (data.Status == ChestSlotStatus.Locked && data.ChestData != null && data.ChestData.IsFree == isFree)
                {
                    //对应宝箱
                    canTrigger = true;
                }
            }
        }
        // Assigned on every call, so a trigger that was true falls back to false once the popup or
        // slot stops matching.
        Triggered = canTrigger;
    }
}

/*
 * Guide trigger prompting a foreman upgrade, checked when its guide-step notification arrives.
 * CheckTrigger needs the education node, no IPopupWindow on top, and the "manto" tab selected and
 * not being dragged. The user must have reached the configured Level and Exp. It then needs an
 * assigned foreman below max level with a non-null upgrade food dictionary. The configured manto
 * must not be activated yet, and "shortcutUpgradeCowboy" must be unlocked.
 */
using GameLib.MVC.Handler;
using GameLib.NotificationCenter;
using System.Collections.Generic;
using EducationUI;
using FairyGUI;

public class RemindToUpgradeForemanTrigger : GuideTrigger {
    const string RemindUpgradeForemanTriggerKey = "RemindUpgradeForemanTrigger";
    public RemindToUpgradeForemanTrigger() {
        NotificationCenter.Default.Register(NotificationDefine.GuideStepInRemindToUpgradeForemanNotification, RemindUpgradeForemanTriggerKey, RemindToUpgradeEvent);
    }

    void RemindToUpgradeEvent(NotificationMessage msg) {

        CheckCanOperation();
    }

    protected override void ClearNotification() {
        NotificationCenter.Default.RemoveRegister(NotificationDefine.GuideStepInRemindToUpgradeForemanNotification, RemindUpgradeForemanTriggerKey, RemindToUpgradeEvent);
    }

    protected override void CheckTrigger() {
        Triggered = false;

        if (EducationNode.educationNode == null)
            return;
        IPopupWindow popup = GRoot.inst.GetTopWindow() as IPopupWindow;
        if (popup != null)
            return;
        if (EducationNode.educationNode.page.selectedPage != "manto")
            return;
        if (ScrollPane.draggingPane == EducationNode.educationNode.currentList.scrollPane)
            return;
        int level = GuideConfig.Trigger.Level;
        int exp = GuideConfig.Trigger.Exp;
        GameUserData gameUserData = DataHandler<UserDataHandler>.Instance.GameUserData;
        // Level and Exp form one threshold: a higher level always passes, while the same level
        // also needs the Exp ShowCount to be at least exp. For example, with Level 5 and Exp 100,
        // level 6 passes and level 5 with 100 exp passes, but level 5 with 99 exp does not.
        if (gameUserData.userLevel < level || (gameUserData.userLevel == level && DataHandler<ResourceDataHandler>.Instance.GetCacheData(ResourceType.Exp).ShowCount < exp))
            return;
        // Only foremen with a nonzero MantoId are considered; if there are none, the trigger stays
        // off.
        var foremanDatas = DataHandler<ForemanDataHandler>.Instance.GetForemanList(x => { return x.MantoId != 0; });
        if (foremanDatas.Count <= 0)
            return;

        // Grade, then Level, both descending; the order only decides which foreman is checked
        // first, since any match sets found.
        foremanDatas.Sort((x, y) => {
            int res = -x.Grade.CompareTo(y.Grade);
            if (res == 0) {
                return -x.Level.CompareTo(y.Level);
            }
            return res;
        });
        bool found = false;
        foreach (ForemanData foremanData in foremanDatas) {
            Dictionary<string, int> dict = DataHandler<ForemanDataHandler>.Instance.getCanUpgradeLevelEatFoodDict(foremanData.Id);
            if (!foremanData.IsMaxLevel && !ObjectConvert.isNull(dict)) {
                found = true;
                break;
            }
        }
        if (!found)
            return;
        //已经解锁指定矿洞则不触发
        int mantoId = GuideConfig.Trigger.MantoId;
        var mantoDatas = DataHandler<MantoDataHandler>.Instance.ActivatedMantoDatas;
        foreach (MantoData mantoData in mantoDatas) {
            if (mantoData.id == mantoId)
                return;
        }

        //牛仔战力控件未解锁不触发
        if (!DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("shortcutUpgradeCowboy", null))
            return;
        Triggered = true;
    }

}

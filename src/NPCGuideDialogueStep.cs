/*
 * Tutorial steps that point the player at one UI control, or end early when there is nothing to
 * show. Each class overrides hooks of its base step and relies on their order: StepPrepare or
 * StepProcess decide whether to run or to call StepComplete at once. Button-pointing steps show
 * the guide layer's background and move the target button to sorting layer "21". StepEnd and
 * StepComplete move it back to NGraphics.sortingLayer and hide the background, so either exit
 * undoes that. Cowboy checks share one rule: a configured package with an empty cache ends the
 * step.
 */
using FairyGUI;
using GameLib.NotificationCenter;

/// <summary>
/// 点击卡包栏，弹出积建卡包列表，NPC对话框提示玩家点击牛仔卡包
/// </summary>
public class NPCDialogueTouchCardPackButtonStep : NPCGuideStep
{
    public NPCDialogueTouchCardPackButtonStep()
    {
    }

    public override void StepProcess()
    {
        base.StepProcess();
        // A package id of 0 skips the card-count check, so the list always opens.
        int pakageid = GuideConfig.Trigger.CowboyPackageId;
        if (pakageid != 0)//配置了牛仔卡包ID
        {
            //要牛仔卡包有卡
            CowboyPackageData packageData = DataHandler<CowboyPackageDataHandler>.Instance.GetCacheData(pakageid);
            // An empty cached package leaves nothing to point at, so the step completes before the
            // background is shown.
            if (packageData.Count == 0)//无数据，自动完成
            {
                StepComplete();
                return;
            }
        }

        //展开卡包列表
        GlobalController.Instance.GuideLayer.background.visible = true;
        // The button lookup waits for the callback passed to dropEntryList; _isDestroyed stops it
        // from touching a step torn down in the meantime.
        EducationUI.EducationNode.educationNode.entryComboxBox.dropEntryList(() =>
        {
            if (_isDestroyed)
                return;
            EducationUI.CowboyBtn btn = EducationUI.EducationNode.educationNode.entryComboxBox.entryListNode.getBtn("cowboy") as EducationUI.CowboyBtn;
            // With no cowboy button in the list, StepEnd runs, which also hides the background
            // shown above.
            if (btn == null)
            {
                StepEnd();
                return;
            }
            // The button's guideTouch is passed as both gesture arguments.
            SetGestures(btn.guideTouch, btn.guideTouch);
            Common.ChangeGraphicsLayer(btn.displayObject, "21");
        });
    }

    public override bool CanTouchEvent()
    {
        return false;
    }

    public override void StepEnd()
    {
        // StepEnd and StepComplete each look the button up again rather than keeping it, and skip
        // the layer reset when it is gone.
        EducationUI.CowboyBtn btn = EducationUI.EducationNode.educationNode.entryComboxBox.entryListNode.getBtn("cowboy") as EducationUI.CowboyBtn;
        if (btn != null)
            Common.ChangeGraphicsLayer(btn.displayObject, NGraphics.sortingLayer);
        GlobalController.Instance.GuideLayer.background.visible = false;
        base.StepEnd();
    }

    public override void StepComplete()
    {
        EducationUI.CowboyBtn btn = EducationUI.EducationNode.educationNode.entryComboxBox.entryListNode.getBtn("cowboy") as EducationUI.CowboyBtn;
        if (btn != null)
            Common.ChangeGraphicsLayer(btn.displayObject, NGraphics.sortingLayer);
        GlobalController.Instance.GuideLayer.background.visible = false;
        base.StepComplete();
    }
}

/// <summary>
/// 点击奖励按钮，在新手中，显示遮罩，弹出领奖界面
/// </summary>
public class TouchDailyRewardsButtonNPCDialogueStep : NPCGuideStep
{
    public TouchDailyRewardsButtonNPCDialogueStep()
    {
    }
    public override bool CanTouchEvent()
    {
        return false;
    }
    public override void StepProcess()
    {
        base.StepProcess();
        GlobalController.Instance.GuideLayer.background.visible = true;
        EducationUI.DailyRewardBtn btn = EducationUI.EducationNode.educationNode.dailyRewardBtn;
        // The background is already visible here, so a missing button goes through StepEnd, which
        // hides it again.
        if (btn == null)
        {
            StepEnd();
            return;
        }
        SetGestures(btn.guideTouch, btn.guideTouch);
        Common.ChangeGraphicsLayer(btn.displayObject, "21");
        return;
    }

    public override void StepEnd()
    {
        EducationUI.DailyRewardBtn btn = EducationUI.EducationNode.educationNode.dailyRewardBtn;
        if (btn != null)
            Common.ChangeGraphicsLayer(btn.displayObject, NGraphics.sortingLayer);
        GlobalController.Instance.GuideLayer.background.visible = false;
        base.StepEnd();
    }

    public override void StepComplete()
    {
        EducationUI.DailyRewardBtn btn = EducationUI.EducationNode.educationNode.dailyRewardBtn;
        if (btn != null)
            Common.ChangeGraphicsLayer(btn.displayObject, NGraphics.sortingLayer);
        GlobalController.Instance.GuideLayer.background.visible = false;
        base.StepComplete();
    }
}

/// <summary>
/// 在西部商店界面显示NPC对话
/// </summary>
public class WestShopNPCDialogueStep : NPCDialogueStep
{
    public WestShopNPCDialogueStep()
    {
    }

    public override void StepProcess()
    {
        base.StepProcess();
        // If the "weapon" page is already selected, WestShopSelectedEvent is raised directly and
        // the dialogue completes right after base.StepProcess.
        if (EducationUI.EducationNode.educationNode.page.selectedPage == "weapon")
        {
            EducationUI.EducationNode.educationNode.WestShopSelectedEvent();
            StepComplete();
            return;
        }
    }
}

/// <summary>
/// 补给箱对话，如果首页没有打开补给箱页面，就直接完成
/// </summary>
public class OpenChestDialogueStep : NPCDialogueStep
{
    public OpenChestDialogueStep()
    {
    }

    public override void StepPrepare()
    {
        base.StepPrepare();
        // Only a top window of type OpenPackageWindow keeps this dialogue running; any other
        // window, or none, completes it during preparation.
        OpenPackageWindow window = GetTopWindow() as OpenPackageWindow;
        if (window == null)
        {
            StepComplete();
            return;
        }
    }
}

/// <summary>
/// 检查牛仔卡包按钮，如果牛仔卡按钮没有开启就尝试解锁
/// </summary>
public class CheckCowboyBtnStep : WaitTimeStep
{
    public CheckCowboyBtnStep()
    {
    }

    public override void StepProcess()
    {
        base.StepProcess();
        int pakageid = GuideConfig.Trigger.CowboyPackageId;
        if (pakageid != 0)//配置了牛仔卡包ID
        {
            //要牛仔卡包有卡
            CowboyPackageData packageData = DataHandler<CowboyPackageDataHandler>.Instance.GetCacheData(pakageid);
            if (packageData.Count == 0)//无数据，自动完成
            {
                StepComplete();
                return;
            }
        }

        EducationUI.CowboyBtn btn = EducationUI.EducationNode.educationNode.entryComboxBox.entryListNode.getBtn("cowboy") as EducationUI.CowboyBtn;
        // A missing or hidden button triggers a ReloadList post carrying {"cowboy": true} and the
        // unlock animation; this branch does not call StepComplete itself.
        if (btn == null || !btn.visible)
        {
            NotificationCenter.Default.Post(UnlockSystemDataHandler.ReloadList, null, new System.Collections.Generic.Dictionary<string, object>() { { "cowboy", true } });
            EducationUI.EducationNode.educationNode.entryComboxBox.playUnlockAni();
        }
        else
        {
            // A visible button needs no unlocking, so the step ends at once.
            StepComplete();
        }
    }
}

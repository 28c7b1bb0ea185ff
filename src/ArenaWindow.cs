/*
 * Opens the arena screen for a battle mode, checks the player's team before a battle and starts
 * the battle once the server accepts it. Showing runs a loading-to-play sequence and then the cup
 * animation. The battle button walks a chain of checks, each of which may open a popup instead of
 * going on. Only when every check passes does DoBattleBegin send the request; the
 * BattleBeginResult notification registered in OnInit finishes the flow.
 */
using DG.Tweening;
using EducationUI;
using System.Collections.Generic;
using CommonUI;
using GameLib.NotificationCenter;

public class ArenaWindow :PopupWindow<BattlePrepareUI.ArenaNode>
{
    private BaseUISource _uiSource;
    private bool _doAnimation;

    public ArenaWindow(string modeType,bool animation = true)
    {
        _uiSource = new BaseUISource(true, new string[]
        {
            "BattlePrepareUI"
        });
        AddUISource(_uiSource);
        PackageName = "BattlePrepareUI";
        ResourceName = "ArenaNode";
        _doAnimation = animation;
        DataHandler<BattlePrepareDataHandler>.Instance.BattleModeType = modeType;
        // The mode type is stored on the shared BattlePrepareDataHandler before the window is
        // built, so later lookups of BattleModeType see this arena's mode.
        EducationNode.educationNode.GotoBattlePrepareHeroEvent();        
    }



    /// <summary>
    /// With animation, the loading panel slides in. Without it, the panel is put at y 0 on the play
    /// page at once, and OnShown runs when the node animation completes.
    /// </summary>
    protected override void DoShowAnimation()
    {
        if (_doAnimation)
        {
            PlayShowAnimation();
        }
        else
        {
            _mainNode.loading.y = 0;
            _mainNode.loading.status.selectedPage = "stepPlay";
            _mainNode.animation.Play(OnShown);
        }
    }

    private void PlayShowAnimation()
    {
        // Timeline: the loading panel tweens to y 0 over 0.5, switches to the loading page with
        // the animation stopped, waits 1, switches to the play page and plays, then calls OnShown.
        DOTween.Sequence().SetTarget(this)
               .Append(_mainNode.loading.TweenMoveY(0, 0.5f))
               .AppendCallback(ShowLoading)
               .AppendInterval(1)
               .AppendCallback(ShowLoaded)
               .OnComplete(OnShown);
    }

    /// <summary>
    /// Runs after either show path finishes, so the cup animation starts only once the loading
    /// panel is on the play page.
    /// </summary>
    protected override void OnShown()
    {
        base.OnShown();
        _mainNode.DoPlayCupAnimation();
    }

    private void ShowLoading()
    {
        _mainNode.loading.status.selectedPage = "stepLoading";        
        _mainNode.animation.Stop();        
    }

    private void ShowLoaded()
    {
        _mainNode.loading.status.selectedPage = "stepPlay";
        _mainNode.animation.Play();
    }

    protected override void OnInit()
    {
        base.OnInit();
        _mainNode.battleButton.onClick.Add(battleButtonEvent);
        _mainNode.closeButton.onClick.Add(CloseBtnEvent);
        _mainNode.leagueButton.onClick.Add(leagueButtonEvent);
        _mainNode.leagueRankNode.leagueRankBtn.onClick.Add(leagueButtonEvent);
        // The main node starts not touchable; nothing in this class turns it back on.
        _mainNode.touchable = false;
  
        // The reply to the request sent by DoBattleBegin. A battle begun starts and loads the
        // battle scene; a refused one leaves the arena open.
        NotificationCenter.Default.Register(BattleDataHandler.BattleBeginResult, this, (NotificationMessage msg) =>
        {
            if (((GameHTTP.HTTPMessage)msg.UserInfo).ErrorCode == ServerErrorCode.NO_ERROR)
            {
                BattleBeginResult();
            }
        });
    }

    public override void Dispose()
    {
        _mainNode.battleButton.onClick.Remove(battleButtonEvent);
        _uiSource.RemovePackage();
        // Dropping the registration keeps a BattleBeginResult reply that arrives after disposal
        // from reaching this window.
        NotificationCenter.Default.RemoveRegister(this);
        base.Dispose();
    }

    /// <summary>
    /// The checks run in a fixed order, and the first failing one opens its popup and returns: too
    /// few team members, then foremen without weapons, then props not carried full. The guide
    /// notification is posted before any check.
    /// </summary>
    private void battleButtonEvent()
    {
        NotificationCenter.Default.Post("GuideStepInBattleBeginButtonNotification", null, null, false);
        bool isTeamShort = DataHandler<BattlePrepareDataHandler>.Instance.CheckTeamCount("pvp");
        if (isTeamShort)
        {
            string alertContent = string.Format(Common.LocalizedStringForKey("TEAM LESS THAN {0} SUPERVISORS!"), DataHandler<BattlePrepareDataHandler>.Instance.GetBattleTeamCount(DataHandler<BattlePrepareDataHandler>.Instance.BattleModeType));
            // Accepting the short-team alert closes the arena rather than starting a battle.
            SimpleAlertWindow alert = new SimpleAlertWindow(Common.LocalizedStringForKey("INSUFFICIENT TEAM"), alertContent, () =>
            {
                GotoBattlePrepareCallBack();
            });
            SingletonData<PopupManager>.Instance.ShowWindow(alert);
            return;
        }

        //检测Foreman：是否有武器
        List<Dictionary<string, object>> weaponDicList = DataHandler<BattlePrepareDataHandler>.Instance.GetNotEquipWeaponForeman("pvp");
        if (weaponDicList.Count > 0)
        {
            // The alert gets the list of foremen found without weapons; its callback tries to open
            // the weapon shop.
            AlertNotEquipWeaponWindow alert = new AlertNotEquipWeaponWindow(weaponDicList, () =>
            {
                BuyWeaponWindowCallBack();
            });
            SingletonData<PopupManager>.Instance.ShowWindow(alert);
            return;
        }

        //检测prop卡组是否道具都已装满的英雄
        bool isGoToBuyProp = DataHandler<BattlePrepareDataHandler>.Instance.CheckPropCount("pvp");
        if(isGoToBuyProp)
        {
            ShowBuyPropWindow();
            return;
        }

        DoBattleBegin();
    }

    private void ShowBuyPropWindow()
    {
        //这是道具不足提示alert
        string alertContent = Common.LocalizedStringForKey("PROPS ARE NOT CARRIED FULL, WHETHER TO CONTINUE DIRECTLY?");
        string alertTitle = Common.LocalizedStringForKey("PROPS ARE NOT ENOUGH");
        // The confirm button starts the battle anyway and the buy-props button goes to the prop
        // shop; closing the alert does neither.
        BuyPropAlertWindow alert = new BuyPropAlertWindow(alertTitle, alertContent, delegate
        {
            DoBattleBegin();
        }, delegate
        {
            GotoWeaponPropShop();
        });
        SingletonData<PopupManager>.Instance.ShowWindow(alert);
    }

    private void ShowWeaponTabUnlock()
    {
        WeaponLockedWindow tabLocked = new WeaponLockedWindow();
        SingletonData<PopupManager>.Instance.ShowWindow(tabLocked);
    }

    private void DoBattleBegin()
    {
        // Only sends the request; the battle is entered in BattleBeginResult when the reply comes
        // back with NO_ERROR.
        DataHandler<BattleDataHandler>.Instance.WebBattleBegin();
    }

    private void GotoBattlePrepareCallBack()
    {
        CloseBtnEvent();
    }

    private void GotoWeaponPropShop()
    {
        // The shop is opened and the arena closed only when the "weaponTab" system is unlocked;
        // otherwise a locked notice is shown and the arena stays open.
        var unlocked = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("weaponTab");
        if (unlocked)
        {
            EducationNode.educationNode.GotoWeaponPropShop();
            CloseBtnEvent();
        }
        else
        {
            ShowWeaponTabUnlock();
        }
        
    }

    private void BuyWeaponWindowCallBack()
    {
        // Same unlock gate as GotoWeaponPropShop, but opens the weapon page of the shop.
        var unlocked = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("weaponTab");
        if (unlocked)
        {
            EducationNode.educationNode.GotoWeaponShopWeaponEvent();
            CloseBtnEvent();
        }
        else
        {
            ShowWeaponTabUnlock();
        }
    }

    private void BattleBeginResult()
    {
        // Marks the battle as begun before loading the Battle scene through the transition.
        DataHandler<BattleDataHandler>.Instance.BattleBegin();
        SingletonData<PopupManager>.Instance.ReloadTransitionScene(SceneName.Battle);
    }

    /// <summary>
    /// 竞技场排名点击方法
    /// </summary>
    private void leagueButtonEvent()
    {
        LeagueRankWindow leagueRank = new LeagueRankWindow();
        SingletonData<PopupManager>.Instance.ShowWindow(leagueRank);
    }
}

/*
 * A popup that offers to raise a foreman's level or grade by watching a video ad, by a VIP ad
 * skip, or by paying a cost. OnInit wires the two buttons and checks ad availability every second.
 * It registers for two notifications: a finished ad sends the upgrade request to the server, and
 * the server's upgrade result closes the window. reload takes the weight config for the foreman's
 * default grade and fills in the current and target level and stars, the titles and the cost
 * button. The flags set along the way decide, in CloseAndDispose, which grade the caller's
 * callback receives.
 */
using DG.Tweening;
using FairyGUI;

public class OpenPackageAdWindow : PopupWindow<CowboyPackUI.OpenPackageAdNode> {
    private global::BaseUISource _uiSource;
    private ForemanData _foremanData;
    private AdModuleData _adModuleData;
    private Spine.Unity.SkeletonAnimation _cowbowAniSa;
    private OpenPackageOnShowDelegate _openPackageOnShowEvent;
    private UpgradeCowboyAdWeightConfig _upgradeCowboyAdWeightConfig;
    private int _upgradeGrade;
    private bool _isViewAd;
    private bool _isUpgrade;
    private bool _isPromote;
    private bool _isCost;
    private bool _isVip;
    private bool _isUpgradeResult;
    public OpenPackageAdWindow(ForemanData foremanData, OpenPackageOnShowDelegate openPackageOnShowEvent) {
        _uiSource = new global::BaseUISource(true, new string[]{"CowboyPackUI"});
        AddUISource(_uiSource);
        PackageName = "CowboyPackUI";
        ResourceName = "OpenPackageAdNode";
        _foremanData = foremanData;
        _openPackageOnShowEvent = openPackageOnShowEvent;
    }
    /// <summary>
    /// No show tween is played; the window goes straight to OnShown.
    /// </summary>
    protected override void DoShowAnimation() {
        OnShown();
    }
    protected override void OnShown() {
        base.OnShown();
        // Nothing in this class sets this back to false.
        ProhibitAppQuit = true;
    }
    protected override void OnInit() {
        base.OnInit();
        _mainNode.adButton.onClick.Add(adBtnEvent);
        _mainNode.costBtn.onClick.Add(costBtnEvent);
        // A repeat count of 0 makes the FairyGUI timer run until Dispose removes it. The direct
        // call below is needed because the first timer tick comes only after one second.
        FairyGUI.Timers.inst.Add(1f, 0, reloadAdBtn);
        reloadAdBtn();
        reloadStatus();
        _isVip = DataHandler<VipDataHandler>.Instance.GetVipScoreData().getPrivilege(1);
        playForemanAni();
        // UserInfo falls back to false if it can't be read as a bool. _isViewAd is set only by
        // this window's ad button, so an ad result arriving with _isViewAd false sends no request
        // from here.
        GameLib.NotificationCenter.NotificationCenter.Default.Register(AdsManager.PlayAdResult, this, msg => {
            var isViewAd = ObjectConvert.toBool(msg.UserInfo, false);
            if (isViewAd && _isViewAd) {
                DataHandler<AdModuleDataHandler>.Instance.WebUpgradeCowboyAd(_foremanData.Id, "ad", _upgradeCowboyAdWeightConfig.WeightId);
            }
        });
        // The result's content is not checked. The flag is set before closing so that
        // CloseAndDispose reports the upgraded grade instead of -1.
        GameLib.NotificationCenter.NotificationCenter.Default.Register(AdModuleDataHandler.UpgradeCowboyAdResult, this, msg => {
            _isUpgradeResult = true;
            CloseBtnEvent();
        });
        _adModuleData = DataHandler<AdModuleDataHandler>.Instance.AdModuleData;
        // reload runs after _isVip and _adModuleData are assigned, because it reads both.
        reload();
        // These named hooks in the window's timeline call the two handlers when the timeline
        // reaches them.
        _mainNode.animation.SetHook("playLevelAni", playLevelAnimationEvent);
        _mainNode.animation.SetHook("btnAni", btnAnimationEvent);
    }
    protected override void DoHideAnimation() {
        // Scales to zero and fades out over about one sixtieth of a second, then closes and
        // disposes.
        this.CreateSequence().Append(this.DoTweenScale(new UnityEngine.Vector2(0, 0), 0.01666667f))
        .Join(this.DoTweenFade(0, 0.01666667f))
        .AppendCallback(CloseAndDispose);
    }
    public override void Dispose() {
        // The timer and both registrations are removed here, so no callback reaches this window
        // after disposal.
        FairyGUI.Timers.inst.Remove(reloadAdBtn);
        _uiSource.RemovePackage();
        GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister(AdsManager.PlayAdResult, this, null);
        GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister(AdModuleDataHandler.UpgradeCowboyAdResult, this, null);
        base.Dispose();
    }
    /// <summary>
    /// The callback fires once and is then cleared. Once the server's upgrade result has come,
    /// _isViewAd or _isVip reports _upgradeGrade, as does _isCost; any other close counts as
    /// declined.
    /// </summary>
    protected override void CloseAndDispose() {
        if (_openPackageOnShowEvent != null) {
            if (_isUpgradeResult && (_isViewAd || _isVip)) {
                _openPackageOnShowEvent(_upgradeGrade);
            } else if (_isUpgradeResult && _isCost) {
                _openPackageOnShowEvent(_upgradeGrade);
            } else {
                // The declined path records a reject time on the same default-grade ad data that
                // reload used.
                var data = _adModuleData.GetUpgradeCowboyAdData(_foremanData.ConfigData.DefaultGrade);
                data.SaveRejectTime();
                _openPackageOnShowEvent(-1);
            }
            _openPackageOnShowEvent = null;
        }
        base.CloseAndDispose();
    }
    void reload() {
        var levelCow = _mainNode.levelNode as CommonUI.CowboyLevelNode;
        levelCow.title = ObjectConvert.toString(_foremanData.Level, null);
        _mainNode.cowboyNameLabel.text = Common.LocalizedStringForKey(_foremanData.GetObjectData.Title);
        _mainNode.nowCowboyIcon.url = _foremanData.GetObjectData.Url;
        var nowStar = _mainNode.nowStarNode as CommonUI.StarGradeNode;
        nowStar.reload(_foremanData.Grade);
        _mainNode.nowLevelLabel.text = string.Format(Common.LocalizedStringForKey("LV.{0}"), _foremanData.Level);
        _mainNode.targetCowboyIcon.url = _foremanData.GetObjectData.Url;
        // The data is keyed by DefaultGrade, not the current Grade. Its weight config sets the
        // target level, the target grade, the cost and the WeightId that every upgrade request
        // sends.
        var upgradeCowboyAdData = _adModuleData.GetUpgradeCowboyAdData(_foremanData.ConfigData.DefaultGrade);
        _upgradeCowboyAdWeightConfig = upgradeCowboyAdData.GetWeightConfig();
        var buyBtn = _mainNode.costBtn as ButtonUI.OrangeButton17;
        var targetLevelStr = string.Format(Common.LocalizedStringForKey("LV.{0}"), _upgradeCowboyAdWeightConfig.Level);
        var title = string.Empty;
        var btnTitle = string.Empty;
        // Example: a foreman at level 5 with a config level of 8 gets a highlighted "LV.8" and the
        // upgrade texts. If the config grade is also higher, the promote texts below overwrite
        // these and both flags are true. If neither value is higher, both titles stay empty.
        if (_upgradeCowboyAdWeightConfig.Level > _foremanData.Level) {
            targetLevelStr = string.Format("[color=#BEFF00]{0}[/color]", string.Format(Common.LocalizedStringForKey("LV.{0}"), _upgradeCowboyAdWeightConfig.Level));
            title = Common.LocalizedStringForKey("adBtnfreeUpgrade");
            btnTitle = Common.LocalizedStringForKey("titleFreeUpgrade");
            buyBtn.descLabel.text = Common.LocalizedStringForKey("Upgrade");
            _isUpgrade = true;
        }
        if (_upgradeCowboyAdWeightConfig.Grade > _foremanData.Grade) {
            title = Common.LocalizedStringForKey("adBtnfreePromote");
            btnTitle = Common.LocalizedStringForKey("titleFreePromote");
            buyBtn.descLabel.text = Common.LocalizedStringForKey("Promote");
            _isPromote = true;
        }
        _mainNode.titleLabel.text = btnTitle;
        _mainNode.adButton.title = title;
        // VIP players see how many ad skips they have used against their limit.
        if (_isVip) {
            var adGBtn = _mainNode.adButton as ButtonUI.OpenPackgeAdButton;
            var countLimit = DataHandler<AdModuleDataHandler>.Instance.VipSkipLimitCount;
            var alreadyCount = DataHandler<AdModuleDataHandler>.Instance.VipAlreadySkipAdTotalCount;
            adGBtn.vipSkipDescLabel.text = string.Format(Common.LocalizedStringForKey("skip ads ({0}/{1})"), alreadyCount, countLimit);
        }
        // The config grade is reported on success even when it isn't higher than the current
        // grade.
        _upgradeGrade = _upgradeCowboyAdWeightConfig.Grade;
        _mainNode.targetLevelLabel.text = targetLevelStr;
        var targetStar = _mainNode.targetStarNode as CommonUI.StarGradeNode;
        targetStar.reload(_upgradeGrade);
        var cost = ConfigHandler<CostDataHandler>.Instance.GetFirstCost(_upgradeCowboyAdWeightConfig.CostId);
        var objectConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(cost.Key);
        buyBtn.iconBg.url = objectConfig.Url;
        buyBtn.countLabel.text = ObjectConvert.toMPString(cost.Count);
        var nowCount = DataHandler<ResourceDataHandler>.Instance.GetCacheData(ResourceType.Dollar).ShowCount;
        // The page is chosen by comparing the cost count with the cached Dollar count.
        buyBtn.status.selectedPage = nowCount >= cost.Count ? "enough" : "lack";
        // After 1.5 seconds the main status controller switches to playAni.
        this.CreateSequence().AppendInterval(1.5f)
        .OnComplete(() => {
            _mainNode.status.selectedPage = "playAni";
        });
        // French and German get a smaller ad-button title size of 60; all other languages use 100.
        if (Common.GetCurrentLanguage() == "fr" || Common.GetCurrentLanguage() == "de") {
            _mainNode.adButton.titleFontSize = 60;
        } else {
            _mainNode.adButton.titleFontSize = 100;
        }
    }
    void playLevelAnimationEvent() {
        // Upgrade and promote are checked separately, so both animations can play together.
        if (_isUpgrade) {
            _mainNode.levelAni.Play();
        }
        if (_isPromote) {
            _mainNode.starAni.Play();
        }
    }
    void btnAnimationEvent() {
        if (_isVip) {
            _mainNode.onlyAdBtnAni.Play();
        } else {
            _mainNode.adAndCostBtnAni.Play();
        }
    }
    /// <summary>
    /// Example: with a limit of 3 and 2 skips used, 3 - 2 == 1, so a confirmation alert comes first
    /// and the request is sent only on confirm. The skip path sets _isCost and sends "ad" without
    /// showing a video. Non-VIP players, or VIPs who can no longer skip, get a video ad, and the
    /// request waits for PlayAdResult.
    /// </summary>
    void adBtnEvent() {
        if (_isVip && DataHandler<AdModuleDataHandler>.Instance.vipCanSkipAd) {
            var countLimit = DataHandler<AdModuleDataHandler>.Instance.VipSkipLimitCount;
            var alreadyCount = DataHandler<AdModuleDataHandler>.Instance.VipAlreadySkipAdTotalCount;
            if (countLimit - alreadyCount == 1) {
                var alert = new CommonUI.SimpleAlertWindow(string.Empty, Common.LocalizedStringForKey("vipWatchLastTimeTips"), () => {
                    _isCost = true;
                    DataHandler<AdModuleDataHandler>.Instance.WebUpgradeCowboyAd(_foremanData.Id, "ad", _upgradeCowboyAdWeightConfig.WeightId);
                });
                SingletonData<PopupManager>.Instance.ShowWindow(alert);
            } else {
                _isCost = true;
                DataHandler<AdModuleDataHandler>.Instance.WebUpgradeCowboyAd(_foremanData.Id, "ad", _upgradeCowboyAdWeightConfig.WeightId);
            }
        } else {
            // _isViewAd holds whether ShowVideoAd returned true.
            _isViewAd = SingletonData<AdsManager>.Instance.ShowVideoAd();
        }
    }
    void costBtnEvent() {
        var cost = ConfigHandler<CostDataHandler>.Instance.GetFirstCost(_upgradeCowboyAdWeightConfig.CostId);
        // On a shortfall, the error popup is shown and no request is sent.
        var code = ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(new System.Collections.Generic.List<ObjectKeyCount> { cost });
        if (code != ServerErrorCode.NO_ERROR) {
            PopupManager.ProcessErrorCodeForLackCount(code, cost.Count);
        } else {
            _isCost = true;
            DataHandler<AdModuleDataHandler>.Instance.WebUpgradeCowboyAd(_foremanData.Id, "cost", _upgradeCowboyAdWeightConfig.WeightId);
        }
    }
    void reloadAdBtn(object param = null) {
        // The button stays active for a VIP who can skip; otherwise it is grayed while no video ad
        // is available.
        _mainNode.adButton.grayed = _isVip && DataHandler<AdModuleDataHandler>.Instance.vipCanSkipAd ? false : !SingletonData<AdsManager>.Instance.HasVideoAd;
    }
    void playForemanAni() {
        // The Spine asset is found by the foreman's Fid. The graph is scaled to 2.8, and the two
        // hold animations run one after the other.
        var path = string.Format("Foreman{0}", _foremanData.GetObjectData.Fid);
        _cowbowAniSa = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph(path, 2f, _mainNode.cowboyAniGraph);
        _mainNode.cowboyAniGraph.scale = new UnityEngine.Vector2(2.8f, 2.8f);
        _cowbowAniSa.runSeriesAnimation(new string[]{"watch_hold2", "watch_hold1"});
    }
    void reloadStatus() {
        _isVip = DataHandler<VipDataHandler>.Instance.GetVipScoreData().getPrivilege(1);
        var adBtn = _mainNode.adButton as ButtonUI.OpenPackgeAdButton;
        // The "vip" page needs both the VIP privilege and an available skip.
        adBtn.playerStatus.selectedPage = _isVip && DataHandler<AdModuleDataHandler>.Instance.vipCanSkipAd ? "vip" : "noVip";
    }
}

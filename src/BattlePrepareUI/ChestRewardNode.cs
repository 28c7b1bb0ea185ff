/*
 * Shows one chest slot in a popup: its rewards, its unlock countdown and the buttons to start
 * unlocking, open now, or speed up through an ad or the VIP effect. Assigning SlotData triggers
 * Reload, which picks pages from the slot status and starts a one-second timer for the countdown.
 * A per-frame Update drives a small state machine. An ad or VIP tap enters Loading, fires the
 * matching speed-up request after a short delay, and the server result moves the node into
 * ReduceTime, where a shrinking white-stripes animation plays before the node returns to idle.
 * Chest notifications either redraw the node or hide the popup, and Reload does nothing while a
 * speed-up state is active.
 */
using UnityEngine;
using System.Collections.Generic;
using FairyGUI;
using GameLib.NotificationCenter;
using CommonUI;
using DG.Tweening;

namespace BattlePrepareUI
{
    public class ChestRewardNode : GComponent
    {
        /// <summary>
        /// Seconds to wait before a pending action fires. ReduceTime raises it to the animation
        /// length; Loading sets it back.
        /// </summary>
        private float _delay = 0.3f;
        /// <summary>
        /// Seconds counted by Update since the last change of chestReduceTimeStatus; the setter
        /// resets it to 0.
        /// </summary>
        private float _currentDelay = 0f;
        /// <summary>
        /// Width of the filled part of the progress bar, recorded only while idle, so it keeps the
        /// width from before a speed-up.
        /// </summary>
        private float _whiteStripesStartWidth;
        private float _whiteStripesEndWidth;

        private ChestReduceTimeStatus _chestReduceTimeStatus;
        private ChestReduceTimeStatus chestReduceTimeStatus
        {
            get {return _chestReduceTimeStatus;}
            set{
                // Assigning the current value again does nothing, so a running loading or
                // reduce-time phase is not restarted.
                if(_chestReduceTimeStatus == value)
                {
                    return;
                }

                _chestReduceTimeStatus = value;
                _currentDelay = 0;
                
                // Only Loading and ReduceTime have entry actions; None just resets the delay
                // counter.
                switch(chestReduceTimeStatus)
                {
                    case ChestReduceTimeStatus.Loading:
                        LoadingTime();
                        break;
                    case ChestReduceTimeStatus.ReduceTime:
                        ReduceTime();
                        break;
                }
            }
        }

        private ChestReduceType _chesReduceType;
        private ChestReduceType chestReduceType 
        {
            get {return _chesReduceType;}
            set{
                if(_chesReduceType == value)
                {
                    return;
                }
                _chesReduceType = value;
            }
        }

        /// <summary>
        /// Cap on ad speed-ups: once the counter reaches it, the page without the ads button is
        /// shown. The VIP path also uses it as a multiplier.
        /// </summary>
        private const int ChestViewAdCount = 10;

        public Controller status;
        public Controller selecter;
        public PopupBgNode bg;
        public GImage rewardBtnBg;
        public GTextField contentLabel;
        public GTextField mayGetLabel;
        public RewardScopeInfoCellNode goldRange;
        public RewardScopeInfoCellNode weaponRange;
        public RewardScopeInfoCellNode armorRange;
        public RewardScopeInfoCellNode propRange;
        public GGroup rewardList;

        private List<ObjectKeyCount> _minRewards;
        private List<ObjectKeyCount> _maxRewards;
        private ProgressBar _progressBar;
        public GImage arrow;
        public UnlockingProgress unlockingProgress;
        public GImage clockIcon;
        public UnlockChestButton unlockChestButton;
        public GTextField unlockingLabel;
        public GTextField lockedLabel;
        public NormalToolsADButton adsButton;
        public GTextField ReduceTimeLabel;
        public GImage loadingBg;
        public GTextField loadingText;
        public GGroup loadingGroup;
        public GTextField starLevelLabel;
        public GTextField levelLabel;
        public Transition ReduceTimeEffect;

        public const string URL = "ui://0zlwsuklonkk1f";

        public static ChestRewardNode CreateInstance()
        {
            return (ChestRewardNode)UIPackage.CreateObject("BattlePrepareUI", "ChestRewardNode");
        }

        public ChestRewardNode()
        {
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();

            this.Awake();
        }

        public override void Dispose()
        {
            this.OnDestroy();
            base.Dispose();
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            status = this.GetControllerAt(0);
            selecter = this.GetControllerAt(1);
            // Children 2, 10, 18, 23 and 24 are not bound to fields, so these indices must follow
            // the package layout exactly.
            bg = (PopupBgNode)this.GetChildAt(0);
            rewardBtnBg = (FairyGUI.GImage)this.GetChildAt(1);
            contentLabel = (FairyGUI.GTextField)this.GetChildAt(3);
            mayGetLabel = (FairyGUI.GTextField)this.GetChildAt(4);
            goldRange = (RewardScopeInfoCellNode)this.GetChildAt(5);
            weaponRange = (RewardScopeInfoCellNode)this.GetChildAt(6);
            armorRange = (RewardScopeInfoCellNode)this.GetChildAt(7);
            propRange = (RewardScopeInfoCellNode)this.GetChildAt(8);
            rewardList = (FairyGUI.GGroup)this.GetChildAt(9);
            arrow = (FairyGUI.GImage)this.GetChildAt(11);
            unlockingProgress = (UnlockingProgress)this.GetChildAt(12);
            clockIcon = (FairyGUI.GImage)this.GetChildAt(13);
            unlockChestButton = (UnlockChestButton)this.GetChildAt(14);
            unlockingLabel = (FairyGUI.GTextField)this.GetChildAt(15);
            lockedLabel = (FairyGUI.GTextField)this.GetChildAt(16);
            adsButton = (NormalToolsADButton)this.GetChildAt(17);
            ReduceTimeLabel = (FairyGUI.GTextField)this.GetChildAt(19);
            loadingBg = (FairyGUI.GImage)this.GetChildAt(20);
            loadingText = (FairyGUI.GTextField)this.GetChildAt(21);
            loadingGroup = (FairyGUI.GGroup)this.GetChildAt(22);
            starLevelLabel = (FairyGUI.GTextField)this.GetChildAt(25);
            levelLabel = (FairyGUI.GTextField)this.GetChildAt(26);
            ReduceTimeEffect = this.GetTransitionAt(0);
        }

        /// <summary>
        /// Runs every frame through Timers.AddUpdate. In Loading it waits _delay (0.3 s), then
        /// sends the chosen request once and clears the type so the request is not repeated; the
        /// status stays Loading until a notification changes it.
        /// </summary>
        void Update(object param = null)
        {
            if(chestReduceTimeStatus == ChestReduceTimeStatus.Loading)
            {
                if(chestReduceType == ChestReduceType.ViewAd)
                {
                    _currentDelay += Time.deltaTime;
                    if(_currentDelay >= _delay)
                    {
                        ViewAdsBtnEvent();
                        chestReduceType = ChestReduceType.None;
                    }
                }
                else if(chestReduceType == ChestReduceType.VIP)
                {
                    _currentDelay += Time.deltaTime;
                    if(_currentDelay >= _delay)
                    {
                        VipBtnEvent();
                        chestReduceType = ChestReduceType.None;
                    }
                }
            }
            else if(chestReduceTimeStatus == ChestReduceTimeStatus.ReduceTime)
            {
                _currentDelay += Time.deltaTime;
                if(_currentDelay >= _delay)
                {
                    // The status must go back to None before Reload, because Reload does nothing
                    // in any other state.
                    chestReduceTimeStatus = ChestReduceTimeStatus.None;
                    Reload();
                }
            }
        }

        void ReduceTime()
        {
            // 2.08 s serves both as the tween length and as the wait Update keeps before it
            // returns to idle.
            _delay = 2.08f;

            _progressBar.whiteStripes.visible = true;
            ReduceTimeLabel.visible = true;
            loadingBg.visible = false;
            loadingText.visible = false;
            ReduceTimeEffect.Play();
            // The stripes cover the time that was removed. For example, with a bar 200 wide, a
            // value of 75 before the speed-up gives a start width of 150; a value of 50 after it
            // gives 150 - 100 = 50.
            _whiteStripesEndWidth = _whiteStripesStartWidth - ((float)_progressBar.value / 100 ) * _progressBar.width;
            _progressBar.whiteStripes.width = _whiteStripesEndWidth;
            
            Sequence mySequence = DOTween.Sequence();

            // Targeting the stripes image lets DOTween find and kill this sequence by that object.
            mySequence.SetTarget(_progressBar.whiteStripes);
            // The stripes hold their width for a third of a second, then shrink to zero width over
            // _delay.
            mySequence.AppendInterval(0.33333334f).Append(_progressBar.whiteStripes.TweenResize(new Vector2(0, _progressBar.whiteStripes.height), _delay));
        }

        void LoadingTime()
        {
            // Sets the wait back to the short loading delay in case an earlier ReduceTime raised
            // it.
            _delay = 0.3f;
            loadingBg.visible = true;
            loadingText.visible = true;
        }

        private ChestSlotData _slotData;
        public ChestSlotData SlotData
        {
            get{return _slotData;}
            set{
                _slotData = value;
                // Every assignment redraws at once, and Reload reads this field, so it must be set
                // before any notification reaches the node.
                Reload();
            }
        }

        void Awake()
        {
            _progressBar = this.unlockingProgress.progressBar as ProgressBar;

            unlockChestButton.onClick.Add(UnlockBtnEvent);
            adsButton.onClick.Add(ViewAds);
            
            NotificationCenter.Default.Register(ChestNotification.DataReload, this, (NotificationMessage msg) =>
                {
                    var data = msg.UserInfo as ChestSlotData;
                    // Only the slot shown here is handled. A slot that has become Empty has
                    // nothing left to show, so the popup closes.
                    if(data == _slotData)
                    {
                        if(_slotData.Status == ChestSlotStatus.Empty)
                        {
                            GRoot.inst.HidePopup();
                        }
                        else
                        {
                            Reload();
                        }
                    }
                });

            NotificationCenter.Default.Register(ChestNotification.UnlockChestResult, this, (NotificationMessage msg) =>
                {
                    GRoot.inst.HidePopup();
                    // The popup closes on an unlock result and the notification manager is then
                    // asked to show its chest-unlock prompt.
                    SingletonData<NotificationManager>.Instance.ShowRegisterWhenChestUnlock();
                });

            NotificationCenter.Default.Register(ChestNotification.OpenChestResult, this, (NotificationMessage msg) =>
                {
                    GRoot.inst.HidePopup();
                });

            // 看广告
            NotificationCenter.Default.Register("PlayAdOut", this, (NotificationMessage msg) =>
                {
                    // Both states are cleared before Reload, since Reload skips all drawing unless
                    // the status is None.
                    this.chestReduceTimeStatus = ChestReduceTimeStatus.None;
                    this.chestReduceType = ChestReduceType.None;
                    this.Reload();
                });

            // 缩减时间
            NotificationCenter.Default.Register(ChestNotification.SpeedUpUnlockResult, this, (NotificationMessage msg) =>
                {
                    // Only non-VIP users see the reduce-time animation. VIP users return straight
                    // to idle and redraw, as the reload of the slot was skipped while loading.
                    if(!DataHandler<VipDataHandler>.Instance.GetCacheData(1).isVip)
                    {
                        this.chestReduceTimeStatus = ChestReduceTimeStatus.ReduceTime;
                    }
                    else
                    {
                        this.chestReduceTimeStatus = ChestReduceTimeStatus.None;
                        this.Reload();
                    }

                    this.chestReduceType = ChestReduceType.None;

                    // On the VIP path ViewAds has already set the counter to 10, so this makes it
                    // 11 and the no-ads page still applies.
                    DataHandler<UserDataHandler>.Instance.ChestAdSpeedUpCount += 1;
                    if(DataHandler<UserDataHandler>.Instance.ChestAdSpeedUpCount >= ChestViewAdCount)
                    {
                        status.selectedPage = "unlockingNoAds";
                    }
                });

            // Update is added per frame for the whole lifetime of the node, not only during a
            // speed-up.
            Timers.inst.AddUpdate(this.Update);
        }

        void OnDestroy()
        {
            // Both timers are removed so that neither the countdown nor the per-frame update runs
            // on a disposed node.
            Timers.inst.Remove(UpdateUnlockTime);
            Timers.inst.Remove(Update);
            NotificationCenter.Default.RemoveRegister(this);
        }

        void Reload()
        {
            // While a loading or reduce-time phase runs, nothing is redrawn, so the animation is
            // not overwritten. Update calls Reload again when the phase ends.
            if(this.chestReduceTimeStatus == ChestReduceTimeStatus.None)
            {
                // The ads button is refreshed even when the slot has no chest.
                ReloadAdsButton();

                Timers.inst.Remove(UpdateUnlockTime);

                if(null == _slotData.ChestData)
                {
                    return;
                }

                // The selecter page is named after the slot id; for example, slot 2 selects page
                // "2".
                selecter.selectedPage = _slotData.Id.ToString();

                if(_slotData.Status == ChestSlotStatus.Free)
                {
                    status.selectedPage = "unlockingNoAds";
                    this.unlockChestButton.status.selectedPage = "Free";
                    this.unlockChestButton.timeLabel.text = Common.RemainingTimeHMS(_slotData.ChestData.UnlockTime);
                    // The countdown timer repeats every second. The direct call after it fills in
                    // the labels without waiting for the first tick.
                    Timers.inst.Add(1, 0, UpdateUnlockTime);
                    UpdateUnlockTime();
                }
                else if(_slotData.Status == ChestSlotStatus.Unlocking)
                {
                    if(DataHandler<UserDataHandler>.Instance.ChestAdSpeedUpCount >= ChestViewAdCount)
                    {
                        status.selectedPage = "unlockingNoAds";
                    }
                    else
                    {
                        status.selectedPage = "unlocking";
                    }
                    this.unlockChestButton.status.selectedPage = "openNow";
                    // Open now costs the first entry of the remaining unlock cost.
                    var cost = _slotData.UnlockCostDatas.objectValue(0);
                    this.unlockChestButton.dollarLabel.text = cost.count.ToString();
                    
                    Timers.inst.Add(1, 0, UpdateUnlockTime);
                    UpdateUnlockTime();
                }
                else if(_slotData.Status == ChestSlotStatus.Locked)
                {
                    // While another slot is unlocking, this chest cannot start, so the page offers
                    // to open it at once for the whole unlock cost.
                    var unlockingSlot = DataHandler<ChestDataHandler>.Instance.GetUnlockingSlotData();
                    if(null == unlockingSlot)
                    {
                        status.selectedPage = "start";
                        this.unlockChestButton.status.selectedPage = "startUnlock";
                        this.unlockChestButton.timeLabel.text = Common.RemainingTimeHMS(_slotData.ChestData.UnlockTime);
                    }
                    else
                    {
                        status.selectedPage = "locked";
                        this.unlockChestButton.status.selectedPage = "openNow";
                        var cost = _slotData.TotalUnlockCostData.objectValue(0);
                        this.unlockChestButton.dollarLabel.text = cost.count.ToString();
                    }
                }
            }
            
        }

        void UpdateUnlockTime(object param = null)
        {
            if(this.chestReduceTimeStatus == ChestReduceTimeStatus.None)
            {
                // Recorded only while idle, so during ReduceTime it still holds the width from
                // before the speed-up.
                _whiteStripesStartWidth = ((float)unlockingProgress.progressBar.value / 100 ) * unlockingProgress.progressBar.width;
            }

            int unlockRemainingTime = _slotData.UnlockRemainingTime;
            int remainingTime = Mathf.Max(0, unlockRemainingTime);
            this.unlockingProgress.countDown.text = Common.RemainingTimeHMS(remainingTime);
            // The bar shows the share of time left; for example, 1800 s left of an UnlockTime of
            // 3600 gives 50.
            this.unlockingProgress.progressBar.value = ((float)remainingTime / (float)_slotData.ChestData.UnlockTime * 100);

            if(unlockRemainingTime <= 0)
            {
                // The popup closes once the countdown reaches zero or below.
                GRoot.inst.HidePopup();
            }

            if(DataHandler<VipDataHandler>.Instance.GetCacheData(1).isVip)
            {
                // For VIP users the ads button title is replaced every tick with the hours and
                // minutes left, overriding the title set in ReloadAdsButton.
                adsButton.title = Common.RemainingTimeHM(remainingTime);
            }
        }

        void UnlockBtnEvent()
        {
            var errorCode = ServerErrorCode.NO_ERROR;

            // The start page sends an unlock request; every other page sends an open request.
            if(this.status.selectedPage == "start")
            {
                errorCode = DataHandler<ChestDataHandler>.Instance.WebUnlockChest(_slotData.Id);
            }
            else
            {
                errorCode = DataHandler<ChestDataHandler>.Instance.WebOpenChest(_slotData.Id);
            }

            if(ServerErrorCode.NO_ERROR != errorCode)
            {
                // The price is the first cost of what was asked (the whole unlock for a chest not
                // started, else the time left), or 0 when the list is empty. The error handler may
                // retry this method.
                int price = 0;
                List<ObjectKeyCount> dataList = _slotData.UnlockTime == 0 ? _slotData.TotalUnlockCostData : _slotData.UnlockCostDatas;
                if(dataList.Count > 0)
                {
                    price = dataList.objectValue(0).count;
                }
                PopupManager.ProcessErrorCodeForLackCount(errorCode, price, this.UnlockBtnEvent);
            }
            else
            {
                // After a request succeeds, touch is turned off to block repeated taps until a
                // result notification closes the popup.
                touchable = false;
            }
        }

        void StatisticsAdsReslut(bool rewarded)
        {
            // A video that did not reward the user sends no request.
            if (rewarded)
            {
                Common.Log("开宝箱看广告");

                DataHandler<ChestDataHandler>.Instance.WebSpeedUpUnlock(_slotData.Id, "isViewAd");
            }
        }

        void ViewAdsBtnEvent()
        {
            // Without a video ad ready, nothing is shown and the callback is not set.
            if(SingletonData<AdsManager>.Instance.HasVideoAd)
            {
                SingletonData<AdsManager>.Instance.OnPlayAdResult = this.StatisticsAdsReslut;
                SingletonData<AdsManager>.Instance.ShowVideoAd();
            }
        }

        void VipBtnEvent()
        {
            // The VIP speed-up sends its request directly, with no ad played.
            DataHandler<ChestDataHandler>.Instance.WebSpeedUpUnlock(_slotData.Id, "isVipEffect");
        }

        void ViewAds()
        {
            // Without a video ad ready the tap does nothing, even for VIP users.
            if(SingletonData<AdsManager>.Instance.HasVideoAd)
            {
                if(DataHandler<VipDataHandler>.Instance.GetCacheData(1).isVip)
                {
                    status.selectedPage = "adsLoading";
                    // Setting the counter to the cap uses up all ad speed-ups at once; for
                    // example, a configured 300 s per use gives a saveTime of 3000 s.
                    DataHandler<UserDataHandler>.Instance.ChestAdSpeedUpCount = ChestViewAdCount;
                    saveTime = ConfigHandler<CommonDataHandler>.Instance.saveTimeData.intValue("isVipEffect") * ChestViewAdCount;

                    // The status is set first, which resets the delay and shows the loading
                    // overlay; the type then picks which request Update sends.
                    this.chestReduceTimeStatus = ChestReduceTimeStatus.Loading;
                    this.chestReduceType = ChestReduceType.VIP;
                }
                else
                {
                    saveTime = ConfigHandler<CommonDataHandler>.Instance.saveTimeData.intValue("isViewAd");
                    status.selectedPage = "adsLoading";
                    
                    this.chestReduceTimeStatus = ChestReduceTimeStatus.Loading;
                    this.chestReduceType = ChestReduceType.ViewAd;
                }

                ReduceTimeLabel.text = "-" + Common.RemainingTimeHMS(saveTime);
            }
        }

        /// <summary>
        /// Seconds removed by the pending speed-up, shown with a leading minus.
        /// </summary>
        private int saveTime;
        private int _adsCount;
        private int _nowDate;

        void ReloadAdsButton()
        {
            if (!DataHandler<VipDataHandler>.Instance.GetCacheData(1).isVip)
            {
                // For non-VIP users the ads button is grayed out whenever no video ad is ready.
                adsButton.grayed = !SingletonData<AdsManager>.Instance.HasVideoAd;
            }
            else
            {
                // VIP users see the boost page with the time saved by one VIP effect;
                // UpdateUnlockTime later replaces this title each second while its timer runs.
                saveTime = ConfigHandler<CommonDataHandler>.Instance.saveTimeData.intValue("isVipEffect");
                adsButton.status.selectedPage = "boost";
                adsButton.title = "-" + Common.RemainingTimeHMS(saveTime);
            }
        }
    }
}

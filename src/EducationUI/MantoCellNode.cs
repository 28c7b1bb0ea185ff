/*
 * Drives one manto cell button, whose status controller shows the lock, unlocking, unlocked or
 * activated look from the assigned MantoData's Status. Assigning MantoData runs Reload, which
 * hands the data to the sub-node that matches its status, ticks a one-second timer while
 * unlocking, and redraws the background, decoration and ore-rate label. The unlock and activate
 * buttons send web requests and turn touch off until the result notification for the same manto id
 * turns it back on. A successful activation runs a Spine event-driven chain through AniStatus that
 * holds the parent's touch disabled until its last step. OnDestroy, called from Dispose, removes
 * the notification handlers registered in Awake.
 */
namespace EducationUI
{
    using CommonUI;
    using DG.Tweening;
    using FairyGUI;
    using GameHTTP;
    using GameLib.NotificationCenter;
    using Spine;
    using Spine.Unity;

    public class MantoCellNode : GButton
    {
        public FairyGUI.Controller status;
        public GLoader mantoBg;
        public GImage background;
        public MantoUnlockingNode unlockingNode;
        public GImage montoBackground;
        public GImage mantoTop;
        public GImage mantoDown;
        public GLoader mantoDecoraiton;
        public GGraph decorationAniGraph;
        public GImage mantoLayerBg;
        public MantoActivateNode activateNode;
        public GTextField mantoLayerLabel;
        public GButton infoButton;
        public GGraph labelShowGraph;
        public GGraph labelGraph;
        public GLabel oreBuffNode;
        public GGroup activated;
        public MantoUnlockedNode unlockedNode;
        public GGraph guideTouchNode;
        public GGraph guideTouchTNTNode;
        public GGraph guideTouchUnlockNode;
        public GGraph shakeGraph;
        public GButton mantoSetButton;
        public MantoUnlockBtn lockNode;
        public GTextField tipsLabel;
        public Transition labelAniation;
        public const string URL = "ui://i5c3g3lswyik1i";
        /// <summary>
        /// Created when the chain enters UnlockClick. The later chain states reuse it, and its
        /// event handler stays attached until UnlockReloadEnd.
        /// </summary>
        private SkeletonAnimation _mantoShake;
        private SkeletonAnimation _decorationSa;
        /// <summary>
        /// The current step of the unlock animation chain. It starts at the enum default and is
        /// changed only through the AniStatus setter.
        /// </summary>
        private MantoAniStatus _aniStatus;
        private IdleOreNode oreNode;
        public MantoNode mantoNode;
        private MantoData _mantoData;
        /// <summary>
        /// Set true when the unlock or activate button sends a request, and cleared in OnDestroy.
        /// </summary>
        public bool isGuideUnlocked;
        public bool IsComeSoon;

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            this.Awake();
        }

        /// <summary>
        /// touchable serves as an in-flight guard here. If the request is accepted locally, touch
        /// stays off until ActivateResult for this manto id turns it back on. If WebActivate
        /// returns an error code at once, the code goes to the popup manager and touch stays on, so
        /// the player can tap again.
        /// </summary>
        private void ActivateBtnEvent()
        {
            if (base.touchable)
            {
                GameLib.NotificationCenter.NotificationCenter.Default.Post("GuideStepInTouchMantoUnlockButtonNotification", null, null, false);
                this.isGuideUnlocked = true;
                ServerErrorCode code = DataHandler<MantoDataHandler>.Instance.WebActivate(this._mantoData.id);
                if (code != ServerErrorCode.NO_ERROR)
                {
                    PopupManager.ProcessErrorCode(code, 0, null);
                }
                else
                {
                    base.touchable = false;
                }
            }
        }

        /// <summary>
        /// The result is ignored unless the cell is on stage and the request's mantoId matches this
        /// cell's data. Touch is turned back on even when the server reports an error, but only a
        /// success starts the unlock animation. For manto id 6, it also opens the event pack window
        /// when a starter pack exists, is below its buy limit and no guide is running.
        /// </summary>
        private void ActivateResult(GameLib.NotificationCenter.NotificationMessage msg)
        {
            if (base.onStage)
            {
                WebSocketRequest source = msg.Source as WebSocketRequest;
                int mantoId = DictionaryConvert.intValue<string, object>(source.Params, "mantoId", 0);
                if ((this._mantoData != null) && (mantoId == this._mantoData.id))
                {
                    base.touchable = true;
                    WebSocketMessage userInfo = msg.UserInfo as WebSocketMessage;
                    if (userInfo.ErrorCode == ServerErrorCode.NO_ERROR)
                    {
                        this.UnlockMantoAnimation();
                        if (this._mantoData.id == 6)
                        {
                            GiftPackData starterPack = DataHandler<GiftPackDataHandler>.Instance.GetStarterPack();
                            if (!ObjectConvert.isNull(starterPack) && ((starterPack.BuyCount < starterPack.Config.BuyLimit) && !DataHandler<GuideDataHandler>.Instance.IsGuiding))
                            {
                                EventPackWindow window = new EventPackWindow(0);
                                SingletonData<PopupManager>.Instance.ShowWindow(window);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs once after construction, so every child field is already bound. It wires the button
        /// callbacks and registers eight notification handlers with this cell as owner, and
        /// OnDestroy removes those same eight. Most handlers first check that the display object is
        /// not disposed, because a notification can arrive after the cell is torn down.
        /// </summary>
        private void Awake()
        {
            // Clearing the button sound makes taps on the cell itself silent.
            base.sound = null;
            base.onClick.Add(new EventCallback1(this.MantoBtnEvent));
            this.infoButton.onClick.Add(new EventCallback0(this.InfoBtnEvent));
            this.lockNode.unlockBtn.onClick.Add(new EventCallback0(this.UnlockBtnEvent));
            this.unlockedNode.onClick.Add(new EventCallback0(this.ActivateBtnEvent));
            this.activateNode.collectBtn.onClick.Add(new EventCallback1(this.CollectEvent));
            this.mantoSetButton.onClick.Add(new EventCallback0(this.mantoSetDecortionEvent));
            this.oreNode = this.oreBuffNode as IdleOreNode;
            // Gives the activate node a back-reference to this cell.
            this.activateNode.mantoCellNode = this;
            // The unlock result is matched through the request's mantoId parameter. Touch comes
            // back on whether or not the server reported an error. Only a success reloads the cell
            // and registers the local notification for the unlocked manto.
            NotificationCenter.Default.Register(MantoDataHandler.UnlockResult, this, delegate (NotificationMessage msg) {
                    if ((base.displayObject != null) && !base.displayObject.isDisposed)
                    {
                        WebSocketRequest source = msg.Source as WebSocketRequest;
                        int mantoId = DictionaryConvert.intValue<string, object>(source.Params, "mantoId", 0);
                        if ((this._mantoData != null) && (mantoId == this._mantoData.id))
                        {
                            base.touchable = true;
                            WebSocketMessage userInfo = msg.UserInfo as WebSocketMessage;
                            if (userInfo.ErrorCode == ServerErrorCode.NO_ERROR)
                            {
                                this.Reload();
                                SingletonData<NotificationManager>.Instance.ShowRegisterWhenMantoUnlock(this._mantoData);
                            }
                        }
                    }
                });
            NotificationCenter.Default.Register(MantoDataHandler.ActivateResult, this, delegate (NotificationMessage msg) {
                    if ((base.displayObject != null) && !base.displayObject.isDisposed)
                    {
                        this.ActivateResult(msg);
                    }
                });
            // Unlike the other handlers, this one has no disposal check. It compares the changed
            // MantoData's id with this cell's own id.
            NotificationCenter.Default.Register("MantoChangeDecoration", this, delegate (NotificationMessage msg) {
                    MantoData userInfo = msg.UserInfo as MantoData;
                    if ((this.MantoData != null) && (userInfo.id == this.MantoData.id))
                    {
                        this.ReloadUI();
                    }
                });
            // The star, foreman and batch foreman upgrade notifications all go through
            // UpgradeAniShow, which matches by the foreman's manto.
            NotificationCenter.Default.Register("UpgradeStarNotification", this, delegate (NotificationMessage msg) {
                    this.UpgradeAniShow(msg);
                });
            NotificationCenter.Default.Register("UpgradeForemanNotification", this, delegate (NotificationMessage msg) {
                    this.UpgradeAniShow(msg);
                });
            NotificationCenter.Default.Register("BatchUpgradeForemanNotification", this, delegate (NotificationMessage msg) {
                    this.UpgradeAniShow(msg);
                });
            NotificationCenter.Default.Register("RemoveForemanResult", this, delegate (NotificationMessage msg) {
                    if ((base.displayObject != null) && !base.displayObject.isDisposed)
                    {
                        WebSocketRequest source = msg.Source as WebSocketRequest;
                        int mantoId = DictionaryConvert.intValue<string, object>(source.Params, "mantoId", 0);
                        if ((this._mantoData != null) && (mantoId == this._mantoData.id))
                        {
                            WebSocketMessage userInfo = msg.UserInfo as WebSocketMessage;
                            if (userInfo.ErrorCode == ServerErrorCode.NO_ERROR)
                            {
                                this.ReloadIdleUI();
                            }
                        }
                    }
                });
            NotificationCenter.Default.Register(UserDataHandler.DataReload, this, delegate (NotificationMessage msg) {
                    if ((base.displayObject != null) && !base.displayObject.isDisposed)
                    {
                        this.ReloadIdleUI();
                    }
                });
        }

        private void CollectEvent(EventContext context)
        {
            this.activateNode.MantoCollectBtnEvent(context);
        }

        /// <summary>
        /// OnDestroy must run before base.Dispose, so the timer and handlers are removed while the
        /// object is still intact.
        /// </summary>
        public override void Dispose()
        {
            this.OnDestroy();
            base.Dispose();
        }

        private void InfoBtnEvent()
        {
            MantoInfoWindow window = new MantoInfoWindow(this._mantoData);
            SingletonData<PopupManager>.Instance.ShowWindow(window);
        }

        /// <summary>
        /// Removing the Update timer first means it keeps running only while the data is Unlocking.
        /// It is re-added below in that case, with repeat 0, so it fires every second until
        /// removed. lockNode always receives the data. Each of the other three sub-nodes gets it
        /// only when the status matches its own and gets null otherwise, so at most one of them is
        /// active.
        /// </summary>
        internal void Reload()
        {
            Timers.inst.Remove(new TimerCallback(this.Update));
            this.lockNode.MantoData = this._mantoData;
            this.unlockingNode.MantoData = ((this._mantoData == null) || (this._mantoData.Status != MantoStatus.Unlocking)) ? null : this._mantoData;
            this.unlockedNode.MantoData = ((this._mantoData == null) || (this._mantoData.Status != MantoStatus.Unlocked)) ? null : this._mantoData;
            this.activateNode.MantoData = ((this._mantoData == null) || (this._mantoData.Status != MantoStatus.Activate)) ? null : this._mantoData;
            this.activateNode.mantoNode = this.mantoNode;
            if ((this._mantoData != null) && (this._mantoData.Status == MantoStatus.Unlocking))
            {
                this.showBoostWindow();
                Timers.inst.Add(1f, 0, new TimerCallback(this.Update));
            }
            if (!ObjectConvert.isNull(this._mantoData))
            {
                // The props change node is reloaded only for non-null data, because it is passed
                // the data itself.
                this.lockNode.propsChangeNode.Reload(this._mantoData);
            }
            this.ReloadUI();
        }

        private void ReloadIdleUI()
        {
            this.ReloadOreSpeedUpUI();
        }

        /// <summary>
        /// Requires a non-zero decorationId with cached decoration data. The Spine asset name comes
        /// from the decoration config id, so config 12 gives "eft_dec_12". It is loaded at scale 2
        /// and loops "dec1" on track 0.
        /// </summary>
        public void ReloadMantoDecorationAni()
        {
            int configId = DataHandler<DecorationDataHandler>.Instance.GetCacheData(this._mantoData.decorationId).ConfigId;
            DecorationConfig configData = DataHandler<DecorationDataHandler>.Instance.GetConfigData(configId);
            string spineName = string.Format("eft_dec_{0}", configData.Id);
            this._decorationSa = SkeletonAnimation_Init.getSkeletonAnimationGGraph(spineName, 2f, this.decorationAniGraph);
            this._decorationSa.setAnimationForTrack(0, "dec1", true, 0f);
        }

        /// <summary>
        /// Does nothing for null data. The ore icon is resolved in steps: OreLine gives the product
        /// line config's ObjectKey, which gives the object config's Fid, which gives the ore config
        /// whose DropUrl is shown.
        /// </summary>
        private void ReloadMantoUI()
        {
            if (this._mantoData != null)
            {
                if (this._mantoData.OreLine != 0)
                {
                    string objectKey = DataHandler<ProductLineDataHandler>.Instance.GetConfigData(this._mantoData.OreLine).ObjectKey;
                    int fid = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(objectKey).Fid;
                    OreConfig configData = DataHandler<OreDataHandler>.Instance.GetConfigData(fid);
                    this.oreNode.oreIcon.url = configData.DropUrl;
                }
                this.status.selectedIndex = (int) this._mantoData.Status;
                // The old decoration image and Spine object are cleared first. This way a removed
                // or changed decoration never leaves the previous one showing.
                this.mantoDecoraiton.url = null;
                this._decorationSa = null;
                FairyGUIConvert.NativeObjectDispose(this.decorationAniGraph);
                if (this._mantoData.decorationId != 0)
                {
                    DecorationData cacheData = DataHandler<DecorationDataHandler>.Instance.GetCacheData(this._mantoData.decorationId);
                    int configId = cacheData.ConfigId;
                    DecorationConfig configData = DataHandler<DecorationDataHandler>.Instance.GetConfigData(configId);
                    if (configData.HasEft)
                    {
                        this.ReloadMantoDecorationAni();
                    }
                    else
                    {
                        this.mantoDecoraiton.url = configData.BackGroundUrl;
                    }
                }
                // Backgrounds repeat every 26 layers. Id 1 gives image 1, id 26 gives image 26,
                // and id 27 gives (26 % 26) + 1 = 1.
                int bgIndex = ((this._mantoData.id - 1) % 26) + 1;
                this.mantoBg.icon = string.Format("ui://MantoBgUI/MantoBg{0}", bgIndex);
                this.mantoLayerLabel.text = ObjectConvert.toString(this._mantoData.id, null);
            }
        }

        /// <summary>
        /// The ore node is hidden and its title cleared first, and it is shown only when a foreman
        /// is assigned to this manto. Speed is the foreman's hourly count times the decoration's
        /// OreSpeedRate: 120 × 1.5 gives 180. A decoration also appends a yellow "+rate" suffix.
        /// The suffix is joined to the format string before formatting, so it is part of the format
        /// itself.
        /// </summary>
        private void ReloadOreSpeedUpUI()
        {
            if ((base.displayObject == null) || base.displayObject.isDisposed)
            {
                return;
            }
            this.oreNode.title = string.Empty;
            this.oreNode.visible = false;
            if (this._mantoData != null)
            {
                ForemanData foremanByMantoId = DataHandler<ForemanDataHandler>.Instance.GetForemanByMantoId(this._mantoData.id);
                this.oreNode.visible = (this._mantoData != null) && (foremanByMantoId != null);
                if (this.oreNode.visible)
                {
                    string format = "{0}/{1}";
                    string rateText = string.Empty;
                    float multiplierValue = 1f;
                    if (this.MantoData.decorationId != 0)
                    {
                        DecorationData cacheData = DataHandler<DecorationDataHandler>.Instance.GetCacheData(this.MantoData.decorationId);
                        multiplierValue = cacheData.DecorationConfig.OreSpeedRate;
                        rateText = string.Format(" [color=#FFFF00]+{0}[/color]", cacheData.DecorationConfig.ShowSpeedupRate);
                    }
                    float speed = foremanByMantoId.ActiveAbilitySkillCountInHour * multiplierValue;
                    this.oreNode.title = string.Format(format + rateText, ObjectConvert.toMPString(speed), Common.LocalizedStringForKey("H", true));
                }
            }
        }

        /// <summary>
        /// Uses alpha so the test toggle hides or shows these nodes while keeping them in the
        /// layout. The ore node's onHide runs whichever way the toggle is set.
        /// </summary>
        public void ReloadTestUI()
        {
            this.infoButton.alpha = !this.mantoNode.TestShowUI ? 0f : 1f;
            this.oreBuffNode.alpha = !this.mantoNode.TestShowUI ? 0f : 1f;
            IdleOreNode node = this.oreBuffNode as IdleOreNode;
            node.onHide();
            this.activateNode.foremanNode.eduUpNode.visible = this.mantoNode.TestShowUI;
            this.activateNode.foremanNode.eduUpNode.alpha = !this.mantoNode.TestShowUI ? 0f : 1f;
        }

        private void ReloadUI()
        {
            this.ReloadMantoUI();
            this.ReloadIdleUI();
        }

        /// <summary>
        /// The sequence is created on this object. After BoostMantoActivateDelay seconds it asks
        /// the boost handler to check this manto's id as a string.
        /// </summary>
        private void showBoostWindow()
        {
            Sequence tween = FairyGUIAction.CreateSequence(this, UpdateType.Normal, false);
            TweenSettingsExtensions.OnComplete<Sequence>(TweenSettingsExtensions.AppendInterval(tween, DataHandler<BoostDataHandler>.Instance.BoostConfig.BoostMantoActivateDelay), delegate {
                DataHandler<BoostDataHandler>.Instance.checkCanMantoShow(ObjectConvert.toString(this._mantoData.id, null));
            });
        }

        /// <summary>
        /// Timer callback that fires each second. While the status is Unlocking it only refreshes
        /// the countdown. Once the status has moved on, it refreshes the parent's alert node and
        /// reloads the cell when the unlocking node reports no countdown. That reload removes this
        /// timer.
        /// </summary>
        private void Update(object param)
        {
            if ((base.displayObject != null) && !base.displayObject.isDisposed)
            {
                if (this._mantoData != null)
                {
                    if (this._mantoData.Status == MantoStatus.Unlocking)
                    {
                        this.unlockingNode.reload();
                    }
                    else
                    {
                        EducationNode.educationNode.RefreshMantoAlertNode();
                        if (this.unlockingNode.reduceTimeStatus == ReduceTimeStatus.NoCountDown)
                        {
                            this.Reload();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like ActivateBtnEvent, except that a local error passes the unlock cost id and
        /// this method as the confirm callback. That lets the error popup retry the unlock.
        /// </summary>
        private void UnlockBtnEvent()
        {
            if (base.touchable)
            {
                GameLib.NotificationCenter.NotificationCenter.Default.Post("GuideStepInTouchMantoUnlockButtonNotification", null, null, false);
                this.isGuideUnlocked = true;
                ServerErrorCode code = DataHandler<MantoDataHandler>.Instance.WebUnlock(this._mantoData.id);
                if (code != ServerErrorCode.NO_ERROR)
                {
                    PopupManager.ProcessErrorCode(code, this._mantoData.unlockCostId, new AlertWindowOkEvent(this.UnlockBtnEvent));
                }
                else
                {
                    base.touchable = false;
                }
            }
        }

        /// <summary>
        /// The upgrade animation plays first. It then plays again if the manto's foreman produces a
        /// non-zero hourly count, and otherwise the ore node is hidden.
        /// </summary>
        public void UpgradeAni()
        {
            this.oreNode.playUpgradeAnimation();
            ForemanData foremanByMantoId = DataHandler<ForemanDataHandler>.Instance.GetForemanByMantoId(this._mantoData.id);
            if ((foremanByMantoId != null) && (foremanByMantoId.ActiveAbilitySkillCountInHour != 0))
            {
                this.oreNode.playUpgradeAnimation();
            }
            else
            {
                this.oreNode.onHide();
            }
        }

        /// <summary>
        /// UserInfo carries a foreman id. The cell reacts only when that foreman's MantoId equals
        /// this cell's manto id.
        /// </summary>
        private void UpgradeAniShow(GameLib.NotificationCenter.NotificationMessage msg)
        {
            if ((base.displayObject != null) && !base.displayObject.isDisposed)
            {
                int foremanId = ObjectConvert.toInt(msg.UserInfo, 0);
                ForemanData cacheData = DataHandler<ForemanDataHandler>.Instance.GetCacheData(foremanId);
                if ((cacheData != null) && (this.MantoData != null))
                {
                    if (cacheData.MantoId == this.MantoData.id)
                    {
                        this.ReloadIdleUI();
                        this.UpgradeAni();
                    }
                }
            }
        }

        /// <summary>
        /// Starts the unlock animation chain. stateEvent advances the later steps from Spine
        /// events.
        /// </summary>
        public void UnlockMantoAnimation()
        {
            this.AniStatus = MantoAniStatus.UnlockClick;
        }

        public void UnlockReloadMantoAnimation()
        {
            this.AniStatus = MantoAniStatus.UnlockClickEnd;
        }

        /// <summary>
        /// Only an activated cell reacts to a tap. It posts MantoHideSayHello with its data.
        /// </summary>
        private void MantoBtnEvent(EventContext context)
        {
            if ((this._mantoData != null) && (this._mantoData.Status == MantoStatus.Activate))
            {
                GameLib.NotificationCenter.NotificationCenter.Default.Post("MantoHideSayHello", this._mantoData, null, false);
            }
        }

        /// <summary>
        /// Applies only to the foreman assigned to this manto. The ore label is refreshed and then
        /// hidden, and after 0.166 s DecorationShowAni brings it back with its show animation.
        /// </summary>
        public void MantoIdleGoldAniDelegate(ForemanData foremanData)
        {
            if ((foremanData != null) && (this.MantoData != null))
            {
                if (foremanData.MantoId == this.MantoData.id)
                {
                    this.ReloadIdleUI();
                    this.oreNode.visible = false;
                    FairyGUIAction.runDelayAction(this, 0.166f, new TweenCallback(this.DecorationShowAni));
                }
            }
        }

        private void mantoSetDecortionEvent()
        {
        }

        /// <summary>
        /// Clears the data, stops the timer, resets the guide flag and removes every handler that
        /// Awake registered.
        /// </summary>
        private void OnDestroy()
        {
            this._mantoData = null;
            Timers.inst.Remove(new TimerCallback(this.Update));
            this.isGuideUnlocked = false;
            GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister(MantoDataHandler.UnlockResult, this, null);
            GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister(MantoDataHandler.ActivateResult, this, null);
            GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("MantoChangeDecoration", this, null);
            GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("UpgradeForemanNotification", this, null);
            GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("BatchUpgradeForemanNotification", this, null);
            GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("UpgradeStarNotification", this, null);
            GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("RemoveForemanResult", this, null);
            GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister(UserDataHandler.DataReload, this, null);
        }

        /// <summary>
        /// Plays the label transition and the ore node's show animation. The node is kept only if
        /// this manto's foreman has a non-zero hourly count, and is hidden otherwise.
        /// </summary>
        public void DecorationShowAni()
        {
            this.labelAniation.Play();
            this.oreNode.playShowAnimation();
            ForemanData foremanByMantoId = DataHandler<ForemanDataHandler>.Instance.GetForemanByMantoId(this._mantoData.id);
            if ((foremanByMantoId != null) && (foremanByMantoId.ActiveAbilitySkillCountInHour != 0))
            {
                this.oreNode.playShowAnimation();
            }
            else
            {
                this.oreNode.onHide();
            }
        }

        /// <summary>
        /// Advances the unlock chain from the event names fired by the "eft_ui_216" animation.
        /// clickEndEvent moves to UnlockClickEnd, unlockReloadEvent to UnlockReload, and
        /// unlockAniEndEvent to UnlockReloadEnd.
        /// </summary>
        private void stateEvent(TrackEntry trackEntry, Spine.Event e)
        {
            string eventName = e.ToString();
            Common.Log("MantoCellNode stateEvent eventName " + eventName);
            if (eventName == "clickEndEvent")
            {
                this.UnlockReloadMantoAnimation();
            }
            else if (eventName == "unlockReloadEvent")
            {
                this.AniStatus = MantoAniStatus.UnlockReload;
            }
            else if (eventName == "unlockAniEndEvent")
            {
                this.AniStatus = MantoAniStatus.UnlockReloadEnd;
            }
        }

        /// <summary>
        /// A come-soon cell always shows background 1. Its status index is 0 when the activated
        /// manto count is exactly 26 and 4 otherwise. Clearing the flag falls back to a full
        /// Reload.
        /// </summary>
        public void ReloadComeSoon(bool isComeSoon)
        {
            this.IsComeSoon = isComeSoon;
            this.lockNode.ReloadComeSoon(isComeSoon);
            if (isComeSoon)
            {
                int index = 1;
                this.mantoBg.icon = string.Format("ui://MantoBgUI/MantoBg{0}", index);
                if (DataHandler<MantoDataHandler>.Instance.ActivateMantoCount == 26)
                {
                    this.status.selectedIndex = 0;
                }
                else
                {
                    this.status.selectedIndex = 4;
                }
            }
            else
            {
                this.Reload();
            }
        }

        public static MantoCellNode CreateInstance()
        {
            return (MantoCellNode) UIPackage.CreateObject("EducationUI", "MantoCellNode");
        }

        /// <summary>
        /// Children are bound by position, and index 20 is skipped. Inserting or reordering
        /// children in the package shifts all of these bindings.
        /// </summary>
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.status = base.GetControllerAt(0);
            this.mantoBg = (GLoader) base.GetChildAt(0);
            this.background = (GImage) base.GetChildAt(1);
            this.unlockingNode = (MantoUnlockingNode) base.GetChildAt(2);
            this.montoBackground = (GImage) base.GetChildAt(3);
            this.mantoTop = (GImage) base.GetChildAt(4);
            this.mantoDown = (GImage) base.GetChildAt(5);
            this.mantoDecoraiton = (GLoader) base.GetChildAt(6);
            this.decorationAniGraph = (GGraph) base.GetChildAt(7);
            this.mantoLayerBg = (GImage) base.GetChildAt(8);
            this.activateNode = (MantoActivateNode) base.GetChildAt(9);
            this.mantoLayerLabel = (GTextField) base.GetChildAt(10);
            this.infoButton = (GButton) base.GetChildAt(11);
            this.labelShowGraph = (GGraph) base.GetChildAt(12);
            this.labelGraph = (GGraph) base.GetChildAt(13);
            this.oreBuffNode = (GLabel) base.GetChildAt(14);
            this.activated = (GGroup) base.GetChildAt(15);
            this.unlockedNode = (MantoUnlockedNode) base.GetChildAt(16);
            this.guideTouchNode = (GGraph) base.GetChildAt(17);
            this.guideTouchTNTNode = (GGraph) base.GetChildAt(18);
            this.guideTouchUnlockNode = (GGraph) base.GetChildAt(19);
            this.shakeGraph = (GGraph) base.GetChildAt(21);
            this.mantoSetButton = (GButton) base.GetChildAt(22);
            this.lockNode = (MantoUnlockBtn) base.GetChildAt(23);
            this.tipsLabel = (GTextField) base.GetChildAt(24);
            this.labelAniation = base.GetTransitionAt(0);
        }

        /// <summary>
        /// The setter acts only when the value changes. UnlockClick creates the shake animation,
        /// subscribes stateEvent, plays "ui1", raises the parent's touch-disable count and shows
        /// the tips. UnlockClickEnd plays "ui2", the sound and the parent animations, then reloads
        /// the activate list. UnlockReload queues the reward popup. UnlockReloadEnd lowers the
        /// touch-disable count and unsubscribes. Touch on the parent stays disabled until the chain
        /// reaches that last step.
        /// </summary>
        private MantoAniStatus AniStatus
        {
            get
            {
                return this._aniStatus;
            }
            set
            {
                if (this._aniStatus != value)
                {
                    this._aniStatus = value;
                    if (this._aniStatus == MantoAniStatus.UnlockClick)
                    {
                        this._mantoShake = SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_216", 2f, this.shakeGraph);
                        this._mantoShake.state.Event += new Spine.AnimationState.TrackEntryEventDelegate(this.stateEvent);
                        this._mantoShake.setAnimation("ui1", false, 0, 0f);
                        EducationNode.educationNode.increaseDisableTouch();
                        this.tipsLabel.visible = true;
                    }
                    else if (this._aniStatus == MantoAniStatus.UnlockClickEnd)
                    {
                        this._mantoShake.setAnimation("ui2", false, 0, 0f);
                        GameSoundManager.playSFX(CommonDefine.BlowOpenMantoSFX, 1f);
                        EducationNode.educationNode.UnlockMantoAnimation();
                        EducationNode.educationNode.GlobalFlashAnimation();
                        EducationNode.educationNode.isPlayUnlockMantoAni = true;
                        this.mantoNode.ReloadActivateList();
                        this.tipsLabel.visible = false;
                    }
                    else if (this._aniStatus == MantoAniStatus.UnlockReload)
                    {
                        SingletonData<PopupManager>.Instance.AddPopupOption(PopupNodeOption.MantoUnlockReward);
                        SingletonData<PopupManager>.Instance.TriggerPopupOption(true);
                    }
                    else if (this._aniStatus == MantoAniStatus.UnlockReloadEnd)
                    {
                        EducationNode.educationNode.decreaseDisableTouch();
                        GameLib.NotificationCenter.NotificationCenter.Default.Post("GuideStepInMantoUnlockAniEndNotification", this._mantoData.id, null, false);
                        EducationNode.educationNode.isPlayUnlockMantoAni = false;
                        this._mantoShake.state.Event -= new Spine.AnimationState.TrackEntryEventDelegate(this.stateEvent);
                    }
                }
            }
        }

        /// <summary>
        /// Every assignment runs Reload, even when the same object is assigned again. A null value
        /// clears all the sub-nodes.
        /// </summary>
        public MantoData MantoData
        {
            get
            {
                return this._mantoData;
            }
            set
            {
                this._mantoData = value;
                this.Reload();
            }
        }

        /// <summary>
        /// The item card the cell is picked for, in the card's pick list (Mode "select").
        /// </summary>
        public ItemData ItemData { get; set; }

        public string Mode { get; set; }
    }
}

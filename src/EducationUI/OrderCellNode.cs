/*
 * Shows one ore order as a FairyGUI card: the reward icons and counts, the multiplied request
 * cost, a batch-size selector, and a speed-up boost with a countdown. Setting OrderData, or any of
 * four registered notifications, refreshes the card from the order cache and the speed-up data
 * through Reload and ReloadSpeedUpPropsStatus. Pressing confirm submits the trade, locks
 * tradeNode, shrinks and fades the card and flies reward icons. The card comes back only once both
 * the fade tween has ended and the server result for this ore has arrived; whichever comes last
 * runs PlayCompleteAniEnd, which restores touch and posts RefreshOrderAniEnd.
 */
using FairyGUI;
using FairyGUI.Utils;
using Spine.Unity;
using GameLib.NotificationCenter;
using GameHTTP;
using DG.Tweening;
using UnityEngine;
namespace EducationUI
{
    public class OrderCellNode : GComponent
    {
        /// <summary>
        /// Posted once the card's return tween has ended and tradeNode accepts touches again.
        /// </summary>
        public const string RefreshOrderAniEnd = "RefreshOrderAniEnd";
        /// <summary>
        /// Page indices of the status controller.
        /// </summary>
        private const int normal = 0;
        private const int locked = 1;
        /// <summary>
        /// Page indices of the propStatus controller.
        /// </summary>
        private const int _none = 0;
        private const int _using = 1;
        private OrderData _orderData;
        private SpeedUpPropsData _speedUpPropsData;
        private DateTimeFormatter _dateTimeFormatter;
        private GGraph _eft253graph;
        private SkeletonAnimation _refreshSa;
        private SkeletonAnimation _speedRefreshSa;
        /// <summary>
        /// Each completion path sets its own flag, and only the path that finds both set runs
        /// PlayCompleteAniEnd, which clears them; while _resultComplete is set the speed-up refresh
        /// methods return early.
        /// </summary>
        private bool _resultComplete;
        private bool _completeAniEnd;
        public TradeNode tradeNode;
        public Controller status;
        public Controller propStatus;
        public GLoader background;
        public GLoader overRewardIcon;
        public GLoader underRewardIcon;
        public GTextField overRewardCount;
        public GTextField underRewardCount;
        public GTextField levelLabel;
        public GTextField pointLabel;
        public OrderRequestItem costNode;
        public OrderCompleteCountSelectedNode selectedNode;
        public TradeConfirmButton confirmButton;
        public GGraph refreshGraph;
        public OrderCellSpeedLabel speedLabel;
        public GGraph speedRefreshGraph;
        public const string URL = "ui://i5c3g3lssqcetadis2";
        /// <summary>
        /// First non-experience reward key, chosen in Reload; CompleteOrderAni uses it to pick
        /// where the second reward flight lands.
        /// </summary>
        public string originalObjectKey = "resourceGold";
        public OrderData OrderData
        {
            get
            {
                return _orderData;
            }
            set
            {
                // A null value is ignored and the card keeps its current order.
                if (ObjectConvert.isNull(value))
                {
                    return;
                }
                _orderData = value;
                // Reload swaps the assigned object for the cached order with the same OreId, so
                // only the OreId of the value is kept.
                Reload();
                ReloadSpeedUpPropsStatus(null);
            }
        }
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // Runs after base construction so the children bound in ConstructFromXML are
            // available.
            Awake();
        }
        public override void Dispose()
        {
            // Unregisters notifications and stops the countdown before the base class tears the
            // children down.
            OnDestroy();
            base.Dispose();
        }
        private void Awake()
        {
            selectedNode.visible = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("multigroupOrder", null);
            _dateTimeFormatter = DateTimeFormatter.CreateFormatter(DateTimeFormatMaxUnit.Auto, DateTimeFormatType.Normal, 3);
            // Adds a click handler to one button per entry in the multigroup list, found by the
            // names btn1, btn2 and so on.
            int btnNumber = 1;
            System.Collections.Generic.List<long> counts = DataHandler<OrderDataHandler>.Instance.GetMultigroupOrderList();
            foreach (var count in counts)
            {
                OrderCompleteCountSelectedBtn btn = selectedNode.GetChild(string.Format("btn{0}", btnNumber)) as OrderCompleteCountSelectedBtn;
                btn.onClick.Add(new EventCallback1(SelectButtonEvent));
                btnNumber++;
            }
            // The burst graph is parented to the education root, so the card's own shrink and fade
            // tweens do not affect the effect.
            _eft253graph = UIObjectFactory.NewObject(ObjectType.Graph).asGraph;
            EducationNode.educationNode.AddChild(_eft253graph);
            _refreshSa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_253", 2f, _eft253graph);
            _speedRefreshSa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_297", 2f, speedRefreshGraph);
            // The speed-up effect loops from the start but stays hidden until ReloadSingleOreUI
            // finds an active boost.
            _speedRefreshSa.setAnimation("ui1", true);
            speedRefreshGraph.visible = false;
            confirmButton.onClick.Add(new EventCallback0(ConfirmBtnEvent));
            // Completion results are posted for every order, so each card keeps only the result
            // whose request oreId matches its own order.
            NotificationCenter.Default.Register(OrderDataHandler.CompleteResult, this, delegate (NotificationMessage msg)
            {
                WebSocketRequest request = msg.Source as WebSocketRequest;
                int oreId = DictionaryConvert.intValue(request.Params, "oreId", 0);
                if (oreId != _orderData.OreId)
                {
                    return;
                }
                _resultComplete = true;
                if (_completeAniEnd && _resultComplete)
                {
                    PlayCompleteAniEnd();
                }
                WebSocketMessage message = msg.UserInfo as WebSocketMessage;
                // A successful result during guide 102 posts the notification that moves that
                // guide on.
                if (message.ErrorCode == 0 && DataHandler<GuideDataHandler>.Instance.IsGuiding)
                {
                    GuideData guideData = DataHandler<GuideDataHandler>.Instance.CurrentGuideData;
                    if (guideData == null)
                    {
                        return;
                    }
                    if (guideData.GuideConfig.Id != 102)
                    {
                        return;
                    }
                    NotificationCenter.Default.Post("GuideStepContinuousCompletionTradeNotification", null);
                }
            });
            NotificationCenter.Default.Register(UnlockSystemDataHandler.DataReload, this, delegate (NotificationMessage msg)
            {
                // Source names the system whose unlock state changed; only ore and multigroupOrder
                // matter here.
                string system = ObjectConvert.toString(msg.Source, null);
                if (system == "ore")
                {
                    Reload();
                    ReloadSpeedUpPropsStatus(null);
                }
                if (system == "multigroupOrder")
                {
                    selectedNode.visible = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("multigroupOrder", null);
                }
            });
            NotificationCenter.Default.Register("OreSingleDataReload", this, delegate (NotificationMessage msg)
            {
                OreData oreData = msg.UserInfo as OreData;
                // Only costs and rewards are refreshed when this ore's data changes, not the
                // selector or the speed-up.
                if (_orderData != null && oreData.id == _orderData.OreId)
                {
                    ReloadCost();
                }
            });
            NotificationCenter.Default.Register(SpeedUpPropsDataHandler.RateChanged, this, delegate (NotificationMessage msg)
            {
                ReloadSpeedUpPropsStatus(null);
            });
        }
        private void OnDestroy()
        {
            _dateTimeFormatter.Dispose();
            _dateTimeFormatter = null;
            // The burst graph sits on the education root, not in this card, so it goes with it.
            _eft253graph.Dispose();
            // Removes the per-second countdown so the timer no longer calls back into a disposed
            // card.
            Timers.inst.Remove(UpdateTime);
            NotificationCenter.Default.RemoveRegister(OrderDataHandler.CompleteResult, this, null);
            NotificationCenter.Default.RemoveRegister(UnlockSystemDataHandler.DataReload, this, null);
            NotificationCenter.Default.RemoveRegister("OreSingleDataReload", this, null);
            NotificationCenter.Default.RemoveRegister(SpeedUpPropsDataHandler.RateChanged, this);
        }
        public void Reload()
        {
            // Needs _orderData already set, since its OreId is the cache key; the selector index
            // is restored from the value saved per order Id.
            _orderData = DataHandler<OrderDataHandler>.Instance.GetCacheData(_orderData.OreId);
            if (selectedNode.visible)
            {
                selectedNode.SelectIndex = DataHandler<OrderDataHandler>.Instance.GetSelectIndex(_orderData.Id);
            }
            // A nonzero UnlockMantoId selects the status controller's locked page, which
            // ReloadSpeedUpPropUI treats as the state that hides the speed-up.
            status.selectedIndex = ((_orderData.UnlockMantoId == 0L) ? normal : locked);
            levelLabel.text = string.Format(Common.LocalizedStringForKey("layer {0}", true), ObjectConvert.toString(_orderData.UnlockMantoId, null));
            ReloadCost();
            // Takes the first reward whose key is not experience; if every reward is experience,
            // the previous key stays.
            foreach (var reward in _orderData.MultiplyRewards)
            {
                if (reward.Key != "resourceExp")
                {
                    originalObjectKey = reward.Key;
                    break;
                }
            }
        }
        private void ReloadCost()
        {
            // With the third button in its all mode, the order works out its own count and the
            // selector shows it; otherwise the selector's count is copied into the order, e.g.
            // list {1, 5, 10} at index 1 gives SelectCount 5.
            if (selectedNode.SelectIndex == 2 && selectedNode.LastBtn.isAll)
            {
                _orderData.ReloadSelectCount(0);
                selectedNode.SelectCount = _orderData.SelectCount;
            }
            else
            {
                _orderData.SelectCount = selectedNode.SelectCount;
            }
            // Experience goes to the upper slot, gold to the lower slot and orderPoint to the
            // point label; other keys are not shown.
            foreach (var reward in _orderData.MultiplyRewards)
            {
                ObjectData objectConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(reward.Key);
                if (reward.Key == "resourceExp")
                {
                    overRewardIcon.url = objectConfig.Url;
                    overRewardCount.text = ObjectConvert.toMPString(reward.Count);
                }
                else
                {
                    if (reward.Key == "resourceGold")
                    {
                        underRewardIcon.url = objectConfig.Url;
                        underRewardCount.text = ObjectConvert.toMPString(reward.Count);
                    }
                    else
                    {
                        if (reward.Key == "orderPoint")
                        {
                            pointLabel.text = ObjectConvert.toMPString(reward.Count);
                        }
                    }
                }
            }
            // The confirm button shows the enough page only when the check on the multiplied
            // request returns NO_ERROR.
            costNode.ObjectKeyCount = _orderData.MultiplyRequest;
            ServerErrorCode errorCode = ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(_orderData.MultiplyRequest);
            confirmButton.status.selectedPage = ((errorCode == ServerErrorCode.NO_ERROR) ? "enough" : "lack");
        }
        private void ReloadSpeedUpPropsStatus(object param = null)
        {
            // ReloadSingleOreUI reads the _speedUpPropsData set by ReloadSpeedUpPropUI, so this
            // call order matters.
            ReloadSpeedUpPropUI();
            ReloadSingleOreUI();
        }
        private void ReloadSpeedUpPropUI()
        {
            if (_orderData == null || _resultComplete)
            {
                return;
            }
            // For example, a rate of 3 on an unlocked order selects the using page, starts the
            // cost effect and writes 3 into all three labels.
            int speedRate = DataHandler<SpeedUpPropsDataHandler>.Instance.GetShowSpeedRate(_orderData.OreId);
            // A rate of 1 means no boost; the boost is also hidden on the locked status page.
            if (status.selectedIndex != locked && speedRate > 1)
            {
                propStatus.selectedIndex = _using;
                costNode.PlayEffect();
                speedLabel.speedLabel1.text = ObjectConvert.toString(speedRate, null);
                speedLabel.speedLabel2.text = ObjectConvert.toString(speedRate, null);
                speedLabel.speedLabel3.text = ObjectConvert.toString(speedRate, null);
                _speedUpPropsData = DataHandler<SpeedUpPropsDataHandler>.Instance.GetSingleOrePropsData(_orderData.OreId);
                return;
            }
            // Clearing the data makes UpdateTime do nothing and makes ReloadSingleOreUI show the
            // yellow page.
            _speedUpPropsData = null;
            propStatus.selectedIndex = _none;
            costNode.StopEffect();
        }
        private void ReloadSingleOreUI()
        {
            // Removing first keeps repeated calls from stacking timers.
            Timers.inst.Remove(UpdateTime);
            if (_orderData == null || _resultComplete)
            {
                return;
            }
            // A remaining time of exactly 0 still counts as speeding up.
            bool isSpeedingUp = _speedUpPropsData != null && _speedUpPropsData.RemainTime >= 0;
            speedLabel.colorStatus.selectedPage = (isSpeedingUp ? "red" : "yellow");
            speedRefreshGraph.visible = isSpeedingUp;
            if (isSpeedingUp)
            {
                UpdateTime(null);
                // Draws the time once right away, then every second; a repeat count of 0 keeps the
                // timer running until it is removed.
                Timers.inst.Add(1f, 0, UpdateTime);
            }
        }
        private void UpdateTime(object param = null)
        {
            if (_speedUpPropsData == null)
            {
                return;
            }
            speedLabel.timeLabelNode.titleLabel.text = _dateTimeFormatter.GetFormatString(_speedUpPropsData.PositiveRemainTime);
            // Once the time goes negative, ReloadSingleOreUI removes this timer, switches to
            // yellow and hides the effect.
            if (_speedUpPropsData.RemainTime < 0)
            {
                ReloadSingleOreUI();
            }
        }
        private void ConfirmBtnEvent()
        {
            // tradeNode stays untouchable from a successful press until PlayCompleteAniEnd
            // finishes, so further presses are ignored.
            if (tradeNode == null || !tradeNode.touchable)
            {
                return;
            }
            // The returned code only reports whether the request could be sent; the server result
            // comes later through the CompleteResult notification.
            ServerErrorCode errorCode = DataHandler<OrderDataHandler>.Instance.WebCompleteTrade(_orderData.OreId);
            if (errorCode != ServerErrorCode.NO_ERROR)
            {
                string tipsText = Common.LocalizedStringForKey("short on resource", true);
                // The tip shows the multiplied request that the check above failed on.
                GetOreTipsWinsow tipsWindow = new GetOreTipsWinsow(tipsText, _orderData.MultiplyRequest);
                SingletonData<PopupManager>.Instance.ShowWindow(tipsWindow);
            }
            else
            {
                tradeNode.touchable = false;
                // Centres the burst effect on the card in root coordinates and plays ui4 once on
                // track 0.
                _eft253graph.xy = TransformPoint(new Vector2(base.width / 2f, base.height / 2f), EducationNode.educationNode);
                _refreshSa.clearTracks();
                _refreshSa.setAnimationForTrack(0, "ui4", false);
                PlayAni();
            }
            // Posted whether the trade was sent or the tip was shown.
            NotificationCenter.Default.Post("GuideStepInTouchOrderButtonNotification", null);
        }
        private void PlayAni()
        {
            CompleteOrderAni();
            costNode.StopEffect();
            speedRefreshGraph.visible = false;
            // Scales the card to half and fades it out over one fifteenth of a second, then marks
            // the tween end.
            Sequence sequence = FairyGUIAction.CreateSequence(this);
            ((sequence.Append(GObjectConvert.DoTweenScale(this, Vector2.one * 0.5f, 0.06666667f, true)).Join(GObjectConvert.DoTweenFade(this, 0f, 0.06666667f, true))) as Sequence).OnComplete(delegate
            {
                _completeAniEnd = true;
                if (_completeAniEnd && _resultComplete)
                {
                    PlayCompleteAniEnd();
                }
            });
        }
        /// <summary>
        /// Clears both flags first so the next trade starts fresh. The card waits about 0.27 s,
        /// snaps to 0.8 scale, grows to 1.02 while fading in, refreshes the speed-up, then settles
        /// back to scale 1.
        /// </summary>
        public void PlayCompleteAniEnd()
        {
            _completeAniEnd = false;
            _resultComplete = false;
            Reload();
            Sequence sequence = FairyGUIAction.CreateSequence(this);
            sequence.AppendInterval(0.26666668f).AppendCallback(delegate
            {
                scale = Vector2.one * 0.8f;
            }).Append(GObjectConvert.DoTweenScale(this, Vector2.one * 1.02f, 0.06666667f, true)).Join(GObjectConvert.DoTweenFade(this, 1f, 0.033333335f, true)).AppendCallback(delegate ()
            {
                ReloadSpeedUpPropsStatus(null);
            }).Append(GObjectConvert.DoTweenScale(this, Vector2.one, 0.06666667f, true)).OnComplete(delegate ()
            {
                // Stops and hides the effect, then runs the status refresh again so an active
                // boost shows its effect once more.
                costNode.StopEffect();
                speedRefreshGraph.visible = false;
                ReloadSpeedUpPropsStatus(null);
                tradeNode.touchable = true;
                NotificationCenter.Default.Post(RefreshOrderAniEnd);
            });
        }
        private void SelectButtonEvent(EventContext context)
        {
            OrderCompleteCountSelectedBtn btn = context.sender as OrderCompleteCountSelectedBtn;
            selectedNode.SelectIndex = btn.SelectIndex;
            // The index is saved per order Id so that Reload restores it later.
            DataHandler<OrderDataHandler>.Instance.SaveSelectOrderCountIndex(_orderData.Id, selectedNode.SelectIndex);
            Reload();
            NotificationCenter.Default.Post("GuideStepTouchMultigroupOrderNotification", null);
        }
        /// <summary>
        /// Five experience icons always fly from x 500 to the level badge. Ten more fly from x 1000
        /// to the gold counter for gold, or to the bag entry for food1; any other key gets no
        /// second flight.
        /// </summary>
        private void CompleteOrderAni()
        {
            EducationNode educationNode = EducationNode.educationNode;
            Vector2 expStartPos = TransformPoint(new Vector2(500f, base.size.y / 2f), educationNode);
            Vector2 levelPos = educationNode.statusNode.userAvatar.lvBackground.TransformPoint(Vector2.zero, educationNode);
            ObjectData expData = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("resource", 3L);
            educationNode.TradeRewardAnimation(expStartPos, levelPos, expData, 5);
            Vector2 startPos = TransformPoint(new Vector2(1000f, base.size.y / 2f), educationNode);
            if (originalObjectKey == "resourceGold")
            {
                Vector2 goldPos = educationNode.statusNode.gold.TransformPoint(Vector2.zero, educationNode);
                ObjectData goldData = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(originalObjectKey);
                educationNode.TradeRewardAnimation(startPos, goldPos, goldData, 10);
                return;
            }
            if (originalObjectKey == "food1")
            {
                GButton bagNode = educationNode.entryComboxBox.entryListNode.getBtn("bag") as GButton;
                if (ObjectConvert.isNull(bagNode))
                {
                    return;
                }
                ObjectData foodData = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(originalObjectKey);
                // The bag position is read inside the callback, once the entry list has dropped.
                educationNode.entryComboxBox.dropEntryList(delegate
                {
                    Vector2 bagPos = bagNode.TransformPoint(new Vector2(bagNode.width / 2f, bagNode.height / 2f), educationNode);
                    educationNode.TradeRewardAnimation(startPos, bagPos, foodData, 10);
                });
            }
        }
        public static OrderCellNode CreateInstance()
        {
            return (OrderCellNode)UIPackage.CreateObject("EducationUI", "OrderCellNode");
        }
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Controllers and children are bound by their index in the package layout; tradeNode
            // is not bound here.
            status = base.GetControllerAt(0);
            propStatus = base.GetControllerAt(1);
            background = (GLoader)base.GetChildAt(0);
            overRewardIcon = (GLoader)base.GetChildAt(5);
            underRewardIcon = (GLoader)base.GetChildAt(6);
            overRewardCount = (GTextField)base.GetChildAt(7);
            underRewardCount = (GTextField)base.GetChildAt(8);
            levelLabel = (GTextField)base.GetChildAt(11);
            pointLabel = (GTextField)base.GetChildAt(14);
            costNode = (OrderRequestItem)base.GetChildAt(15);
            selectedNode = (OrderCompleteCountSelectedNode)base.GetChildAt(16);
            confirmButton = (TradeConfirmButton)base.GetChildAt(17);
            refreshGraph = (GGraph)base.GetChildAt(19);
            speedLabel = (OrderCellSpeedLabel)base.GetChildAt(20);
            speedRefreshGraph = (GGraph)base.GetChildAt(21);
        }
    }
}

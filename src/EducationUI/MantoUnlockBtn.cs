/*
 * Runs the unlock button for one locked shaft. Assigning MantoData fills in the ore icon, the
 * shaft number and the unlock cost, then picks the controller page from the "manto" unlock state.
 * Three notifications keep the button current: resource reloads recolour the cost, unlock-system
 * reloads re-check the lock, and mileage reloads switch the reward animation. ReloadComeSoon(true)
 * turns the cell into the coming-soon placeholder, after which status and cost refreshes stop.
 * Awake registers the listeners, and OnDestroy, called from Dispose, removes them.
 */
using FairyGUI;
using GameLib.NotificationCenter;
using Spine.Unity;

namespace EducationUI
{
    /// <summary>
    /// 解锁按钮
    /// </summary>
    public partial class MantoUnlockBtn : GComponent
    {
        /// <summary>
        /// Page indices for the status controller, used by ReloadStatus and ReloadComeSoon.
        /// </summary>
        private const int normal = 0;
        private const int locked = 1;
        private const int comeSoon = 2;

        /// <summary>
        /// Set by Reload from the shaft's unlock cost id. CostUI does nothing while it is null,
        /// that is, until Reload has run.
        /// </summary>
        private ObjectKeyCount _cost;
        private MantoData _mantoData;

        // 首次领取的展示动画
        private SkeletonAnimation _rewardBtnSa;

        public MantoData MantoData
        {
            set
            {
                // The value is always stored, but the view is rebuilt only for a non-null locked
                // shaft. An activated shaft or null leaves the cell showing whatever it showed
                // before.
                _mantoData = value;
                // 已解锁不显示
                if (!_mantoData.isNull() && _mantoData.Status == MantoStatus.Locked)
                {
                    Reload();
                }
            }
            get
            {
                return _mantoData;
            }
        }

        /// <summary>
        /// Set by ReloadComeSoon. While it is true, ReloadStatus and the resource listener return
        /// early, so the coming-soon page is not overwritten.
        /// </summary>
        public bool IsComeSoon = false;

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            Awake();
        }

        public override void Dispose()
        {
            this.OnDestroy();
            base.Dispose();
        }

        private void Awake()
        {
            // The animation must exist before ReloadRewardBtnView runs, because that method
            // switches its animation.
            this._rewardBtnSa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_298", 2f, this.rewardBtn.saGrap);
            this._rewardBtnSa.setAnimation("ui1", true);
            this.ReloadRewardBtnView();

            this.rewardBtn.onClick.Add(this.GetRewardEvent);

            //显示的时候没有立即触发，到下一个tick才执行？这里无法保证，目前先考虑里面进行销毁释放，没问题的情况下直接使用注销方法
            NotificationCenter.Default.Register(ResourceDataHandler.DataReload, this, (NotificationMessage msg) => {
                // The coming-soon cell skips the cost refresh.
                if (IsComeSoon)
                {
                    return;
                }
                // UI不显示
                if (this.displayObject == null || this.displayObject.isDisposed)
                {
                    return;
                }

                this.CostUI();
            });
            // 任何功能解锁,都重新刷新数据
            NotificationCenter.Default.Register(UnlockSystemDataHandler.DataReload, this, (NotificationMessage msg) =>
            {
                if (this.displayObject == null || this.displayObject.isDisposed)
                {
                    return;
                }

                // Only a locked shaft has a lock state or a cost to refresh.
                if (_mantoData.isNull() || _mantoData.Status != MantoStatus.Locked)
                {
                    return;
                }

                // Any source other than "manto" re-checks the level lock. The rewards source also
                // refreshes the reward button.
                string arg = msg.Source.toString();
                if (arg != "manto")
                {
                    this.ReloadStatus();
                }
       
                // 里程碑通知,才单独刷每一个outint的显示
                if (arg == "mantoMileageRewards")
                {
                    this.ReloadRewardBtnView();
                }
            });

            // Mileage reloads only switch the reward animation and skip the lock check.
            NotificationCenter.Default.Register(MantoDataHandler.MileageReload, this, (NotificationMessage msg) =>
            {
                this.ReloadRewardBtnView();
            });
        }

        /// <summary>
        /// 首次领取的展示动画
        /// </summary>
        private void ReloadRewardBtnView()
        {
            // 5.0.12 这个功能屏蔽吧
            this.rewardBtn.visible = false;

            // The animation is ui2 only while a mileage reward is completed but not yet claimed.
            // Every other case, including no claim data, uses ui1. The button stays hidden either
            // way.
            MileageRewardClaimData mileageRewardClaimData = DataHandler<MantoDataHandler>.Instance.MileageRewardData.GetMileageRewardClaimData();
            if (mileageRewardClaimData != null && 
                mileageRewardClaimData.Completed == true && 
                mileageRewardClaimData.Claimed == false)
            {
                this._rewardBtnSa.setAnimation("ui2", true);
            }
            else
            {
                this._rewardBtnSa.setAnimation("ui1", true);
            }
        }

        private void OnDestroy()
        {
            // Removes each of the three registrations made in Awake.
            NotificationCenter.Default.RemoveRegister(MantoDataHandler.MileageReload, this);
            NotificationCenter.Default.RemoveRegister(ResourceDataHandler.DataReload, this);
            NotificationCenter.Default.RemoveRegister(UnlockSystemDataHandler.DataReload, this);
        }

        /// <summary>
        /// The icon comes from a chain of lookups: the shaft's ore line gives a product line
        /// config, its object key gives an object config, and that object's Fid gives an ore config
        /// whose drop url is shown.
        /// </summary>
        private void Reload()
        {
            // 图标
            ProductLineConfigData productLineConfig = DataHandler<ProductLineDataHandler>.Instance.GetConfigData(_mantoData.OreLine);
            ObjectData objectConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(productLineConfig.ObjectKey);
            OreConfig oreConfig = DataHandler<OreDataHandler>.Instance.GetConfigData(objectConfig.Fid);
            iconNode.icon = oreConfig.DropUrl;


            // 数字
            mantoIdLabel.text = _mantoData.id.toString();

            // 花费
            _cost = ConfigHandler<CostDataHandler>.Instance.GetFirstCost(_mantoData.config.UnlockCostId);
            // Only the cost icon is set here. The amount and its colour come from CostUI, which
            // ReloadStatus calls only when the shaft is unlocked.
            ObjectData costResConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(_cost.Key);
            costNode.costIcon.url = costResConfig.Url;

            ReloadStatus();
        }


        private void ReloadStatus()
        {
            if (IsComeSoon)
            {
                return;
            }

            // The shaft id is the key, and it is checked against the "manto" system. When locked,
            // the button shows the required player level.
            bool unlocked = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("manto", _mantoData.id.toString());
            if (unlocked)
            {
                status.selectedIndex = normal;
                CostUI();
            }
            else
            {
                status.selectedIndex = locked;
                UnlockConditionConfig cfg = DataHandler<UnlockSystemDataHandler>.Instance.GetUnlockConditionConfig("manto", _mantoData.id);
                levelLabel.text = string.Format(Common.LocalizedStringForKey("player Lv.{0}"), cfg.Level);
            }
        }

        /// <summary>
        /// 花费逻辑
        /// </summary>
        private void CostUI()
        {
            if (_mantoData.isNull() || _mantoData.Status != MantoStatus.Locked)
            {
                return;
            }

            if (_cost == null)
            {
                return;
            }

            // The cost counts as affordable only when CheckEnough returns NO_ERROR. Any other code
            // shows the red amount.
            bool enough = ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(_cost) == ServerErrorCode.NO_ERROR;
            string costString = _cost.Count.toMPString();
            // Shows the amount in red when the player cannot afford it. The alert transition loops
            // only when the cost is affordable.
            costNode.costLabel.text = enough == true ? costString : string.Format("[color=#ff2a00]{0}[/color]", costString);
            if (enough)
            {
                alertTra.Play(-1, 0, null);
            }
            else
            {
                alertTra.Stop();
            }
        }

        private void GetRewardEvent()
        {
            // This is the reward button's click handler, registered in Awake.
            SingletonData<PopupManager>.Instance.ShowWindow<MantoRewardWindow>();
        }

        public void ReloadComeSoon(bool isComeSoon)
        {
            // Passing false only clears the flag. The status page and the label stay as they were
            // until the next ReloadStatus.
            IsComeSoon = isComeSoon;
            if (isComeSoon == true)
            {
                status.selectedIndex = comeSoon;
                // The "coming soon" cell always shows the number 27.
                mantoIdLabel.text = 27.toString();
            }
        }
    }
}

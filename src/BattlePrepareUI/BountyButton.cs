/*
 * Runs a bounty chest button from the cached bounty data and picks one of three pages: openable,
 * cooldown or unopenable with a progress count. Awake wires the click, draws once, and redraws
 * whenever the bounty data reload notification fires. In cooldown a repeating one-second timer
 * refreshes the remaining-time label and calls Reload again once the status has left cooldown.
 * Dispose runs OnDestroy first so that the timer and the notification registration are removed
 * before the component is torn down.
 */
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

namespace BattlePrepareUI
{
    public class BountyButton : GButton
    {
        private BountyData _bountyData;
        private int progressCount;

        public Controller status;
        public GImage openableBackground;
        public GImage unopenableBackground;
        public GImage chestIcon;
        public GImage progressBackground;
        public GImage medalBackground;
        public GList progressList;
        public GImage medalIcon;
        public GTextField openLabel;
        public GTextField titleLabel;
        public GTextField toOpenLabel;
        public GTextField progressLabel;
        public GTextField nextLabel;
        public GTextField cooltimeLabel;
        public const string URL = "ui://0zlwsuklo2qqy";

        public static BountyButton CreateInstance()
        {
            return (BountyButton)UIPackage.CreateObject("BattlePrepareUI", "BountyButton");
        }

        public BountyButton()
        {
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();

            // Awake runs after the base construction, so the child fields assigned in
            // ConstructFromXML are already set when it uses them.
            this.Awake();
        }

        public override void Dispose()
        {
            this.OnDestroy();
            base.Dispose();
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Children are bound by index, so these casts rely on the order of children in the
            // package layout; reordering them there breaks the casts.
            status = this.GetControllerAt(0);
            openableBackground = (FairyGUI.GImage)this.GetChildAt(0);
            unopenableBackground = (FairyGUI.GImage)this.GetChildAt(1);
            chestIcon = (FairyGUI.GImage)this.GetChildAt(2);
            progressBackground = (FairyGUI.GImage)this.GetChildAt(3);
            medalBackground = (FairyGUI.GImage)this.GetChildAt(4);
            progressList = (FairyGUI.GList)this.GetChildAt(5);
            medalIcon = (FairyGUI.GImage)this.GetChildAt(6);
            openLabel = (FairyGUI.GTextField)this.GetChildAt(7);
            titleLabel = (FairyGUI.GTextField)this.GetChildAt(8);
            toOpenLabel = (FairyGUI.GTextField)this.GetChildAt(9);
            progressLabel = (FairyGUI.GTextField)this.GetChildAt(10);
            nextLabel = (FairyGUI.GTextField)this.GetChildAt(11);
            cooltimeLabel = (FairyGUI.GTextField)this.GetChildAt(12);
        }

        void Awake()
        {
            this.onClick.Add(BountyBtnEvent);
            // Reload is called once here so the button shows the cached state before any
            // notification arrives.
            Reload();

            NotificationCenter.Default.Register(BountyNotification.DataReload, this, (NotificationMessage msg) =>
                {
                    this.Reload();
                });
        }

        void OnDestroy()
        {
            Timers.inst.Remove(this.Update);
            NotificationCenter.Default.RemoveRegister(this);
        }

        void Reload()
        {
            // Removing the timer first stops cooldown ticking from an earlier state when the
            // status has changed since.
            Timers.inst.Remove(this.Update);
            _bountyData = DataHandler<BountyDataHandler>.Instance.GetCacheData(BountyId.Id1);
            progressCount = _bountyData.Data.intValue("progressCount");

            if (_bountyData.Status == BountyStatus.Achieve)
            {
                status.selectedPage = "openable";
            }
            else if (_bountyData.Status == BountyStatus.Cooldown)
            {
                // With FairyGUI Timers, an interval of 1 and a repeat of 0 make Update run every
                // second until it is removed.
                Timers.inst.Add(1, 0, Update);

                status.selectedPage = "cooldown";
            }
            else
            {
                status.selectedPage = "unopenable";
                progressList.numItems = progressCount;
                // For example, a progressCount of 3 shows "3/10" and three list items.
                progressLabel.text = progressCount.ToString() + "/10";
            }
        }

        public void ReloadTime()
        {
            // The difference is clamped, so an openTime of 1000 with a current time of 1030 shows
            // 0 rather than a negative time.
            int remainingTime = Mathf.Max(0, _bountyData.openTime - NTPManger.Instance.time);
            cooltimeLabel.text = Common.RemainingTimeAutoFormat(remainingTime, SimpleTimeFormat.NumberMinMaxFormatCount);
        }

        void Update(object param)
        {
            if (this._bountyData == null)
            {
                return;
            }

            // Once the status is no longer Cooldown, Reload re-reads the cache, removes this timer
            // and switches the page.
            if (_bountyData.Status != BountyStatus.Cooldown)
            {
                Reload();
            }
            else
            {
                ReloadTime();
            }
        }

        void BountyBtnEvent()
        {
            // Page index 0 sends the collect request; any other page opens an info popup for the
            // gold chest that matches the user's level.
            if(status.selectedIndex > 0)
            {
                int chestId = ConfigHandler<ChestTypeDataHandler>.Instance.GetChestId("goldChest", DataHandler<UserDataHandler>.Instance.GameUserData.userLevel);
                BountyInfoWindow bountyInfoWindow = new BountyInfoWindow(chestId);
                GRoot.inst.ShowPopup(bountyInfoWindow);
            }
            else
            {
                DataHandler<BountyDataHandler>.Instance.WebCollect(BountyId.Id1);
            }
        }
    }
}

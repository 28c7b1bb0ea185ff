/*
 * Shows one chest slot as a status button and keeps it current. Assigning SlotData redraws the
 * slot, and the DataReload notification redraws it again when the notification carries this same
 * slot object. While the chest is unlocking or free, a one-second timer refreshes the countdown,
 * the progress bar and the unlock cost. A click either opens the reward popup or sends the open
 * request, and after a successful request touch stays off until OpenChestResult arrives. Dispose
 * removes the timer and the notification registrations.
 */
using FairyGUI;

namespace BattlePrepareUI
{
    /// <summary>
    /// class : SlotCellNode
    /// </summary>
    public class SlotCellNode : GComponent
    {
        #region default
        /// <summary>
        /// The setter, the timer callback and the click handler all share this; Reload and the
        /// click handler dereference it, so SlotData must be set before either runs.
        /// </summary>
        private ChestSlotData _slotData;

        public ChestStatusButton chestButton;
        public const string URL = "ui://0zlwsuklwex4q";

        public SlotCellNode()
        {
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            this.Awake();
        }

        public override void Dispose()
        {
            OnDestroy();
            base.Dispose();
        }

        /**属性*/
        public ChestSlotData SlotData {
            get {
                return this._slotData;
            }
            // Every assignment redraws the slot, even when the same slot is assigned again.
            set {
                this._slotData = value;
                Reload ();
            }
        }
        #endregion

        void Awake(){
            this.chestButton.onClick.Add (this.ChestBtnEvent);
            // The match is by reference, so a notification carrying a different object with the
            // same contents is ignored.
            GameLib.NotificationCenter.NotificationCenter.Default.Register (ChestNotification.DataReload, this, (msg) => {
                var slotData = msg.UserInfo as ChestSlotData;
                if(slotData == this._slotData){
                    this.Reload();
                }
            });
            GameLib.NotificationCenter.NotificationCenter.Default.Register(ChestNotification.OpenChestResult,this,(msg)=>{
                this.touchable = true;
            });
        }

        void OnDestroy(){
            FairyGUI.Timers.inst.Remove (this.ReloadChestTime);
            GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister (this);
        }

        void Reload(){
            // Removing the timer first keeps repeated reloads from stacking a second one-second
            // timer.
            FairyGUI.Timers.inst.Remove (this.ReloadChestTime);
            var status = this._slotData.Status;
            // The status enum value is used as the controller's page index, so the page order must
            // follow the enum order.
            this.chestButton.status.selectedIndex = (int)status;
            if(this._slotData.ChestData != null){
                this.chestButton.bigChestIcon.url = this._slotData.ChestData.GetObjectData.Url;
            }
            if(status != ChestSlotStatus.Empty){
                this.chestButton.unlockTime.text = Common.RemainingTimeDHM (this._slotData.ChestData.UnlockTime, 3);
            }
		    // Refreshes at once, then every second with no repeat limit, until Reload or OnDestroy
		    // removes the timer.
		    if(status == ChestSlotStatus.Unlocking || status == ChestSlotStatus.Free){
			    this.ReloadChestTime ();
			    FairyGUI.Timers.inst.Add (1f, 0, this.ReloadChestTime);
		    }
        }

        void ReloadChestTime(object param = null){
            if(this._slotData.ChestData == null){
                return;
            }
            int remainingTime = this._slotData.UnlockRemainingTime;
            // Negative remaining time shows as zero. With 1800 s left of a 3600 s unlock, the bar
            // reads 1800 / 3600 * 100 = 50.
            int secondsUnlock = UnityEngine.Mathf.Max(0, remainingTime);
            this.chestButton.unlockingProgress.countDown.text = Common.RemainingTimeHMS(secondsUnlock, 3);
            this.chestButton.unlockingProgress.progressBar.value = (float)secondsUnlock / (float)this._slotData.ChestData.UnlockTime *100f;
            // Only the first unlock cost entry is shown.
            var costData = ListConvert.objectValue<ObjectKeyCount>(this._slotData.UnlockCostDatas, 0);
            this.chestButton.costDollar.text = costData.count.toString();
            // Once the countdown runs out, Reload removes this timer and redraws the slot from its
            // current status.
            if (remainingTime <= 0) {
                this.Reload ();
            }
        }

        /// <summary>
        /// Locked, Unlocking and Free open the reward popup for the "silverChest" type at this
        /// slot's level. Open sends the open request and disables touch only on success, until
        /// OpenChestResult arrives. Any other status ignores the click.
        /// </summary>
        void ChestBtnEvent(){
            if (this._slotData.Status == ChestSlotStatus.Locked ||this._slotData.Status == ChestSlotStatus.Unlocking ||
                this._slotData.Status == ChestSlotStatus.Free) {
                var chestId = ConfigHandler<ChestTypeDataHandler>.Instance.GetChestId ("silverChest", this._slotData.ChestLevel);
                var window = new ChestRewardWindow(chestId, this.SlotData);
                GRoot.inst.ShowPopup(window);
            } else if (this._slotData.Status == ChestSlotStatus.Open) {
                ServerErrorCode code = DataHandler<ChestDataHandler>.Instance.WebOpenChest (_slotData.Id);
                if (code != ServerErrorCode.NO_ERROR) {
                    PopupManager.ProcessErrorCode (code);
                } else {
                    this.touchable = false;
                }
            }
        }

        public static SlotCellNode CreateInstance()
        {
            return (SlotCellNode)UIPackage.CreateObject("BattlePrepareUI", "SlotCellNode");
        }
        
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.chestButton = (BattlePrepareUI.ChestStatusButton)this.GetChildAt(0);
        }
    }
}

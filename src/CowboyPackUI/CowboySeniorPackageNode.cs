/*
 * A button for the cowboy package stored under cache id 1, which offers to open owned packages or
 * to buy more. Reload selects the open page when the cached count is above zero and the buy page
 * otherwise, then redraws the price. Package data notifications rerun Reload and resource
 * notifications redraw only the price, until Dispose unregisters this node. In open mode a click
 * shows the open window and sends the use request; in buy mode it runs the resource check and
 * either reports the error or shows a purchase confirmation.
 */
using FairyGUI;

namespace CowboyPackUI
{
    /// <summary>
    /// class : CowboySeniorPackageNode
    /// </summary>
    public class CowboySeniorPackageNode : GButton
    {
        #region default
        private CowboyPackageData _cowboyPackageData;
        private bool isResourceEnough;

        public Controller status;
        public GImage bg;
        public GLoader resourceIcon;
        public GTextField nameLabel;
        public GTextField countLabel;
        public GTextField openLabel;
        public GTextField resourceCountLabel;
        public const string URL = "ui://gb6c1bmsouxzv";

        public CowboySeniorPackageNode()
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
        #endregion

        /// <summary>
        /// Reload needs the controller and labels bound during construction, and it runs before the
        /// click handler and the notifications are hooked up.
        /// </summary>
        void Awake(){
            this.Reload();
            onClick.Add (this.BtnEvent);
            GameLib.NotificationCenter.NotificationCenter.Default.Register(CowboyPackageDataHandler.DataReload, this, (msg)=>{
                this.Reload();
            });
            GameLib.NotificationCenter.NotificationCenter.Default.Register(ResourceDataHandler.DataReload, this, (msg)=>{
                this.ReloadResource();
            });
        }

        void OnDestroy(){
            GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister(this);
        }

        private void Reload(){
            this._cowboyPackageData = DataHandler<CowboyPackageDataHandler>.Instance.GetCacheData (1);
            // For example, a count of 2 selects the open page and shows X2, while 0 selects the
            // buy page and shows X0.
            this.status.selectedPage = this._cowboyPackageData.count > 0 ? "open" : "buy";
            this.countLabel.text = string.Format("X{0}", this._cowboyPackageData.count);
            this.ReloadResource ();
        }

        private void ReloadResource(){
            int costId = this._cowboyPackageData.costId;
            // The label shows only the first cost entry's count, wrapped in red markup whenever
            // CheckEnough returns anything other than NO_ERROR.
            int cost = ConfigHandler<CostDataHandler>.Instance.GetFirstCost (costId).count;
            ServerErrorCode code = ConfigHandler<ObjectDataHandler>.Instance.CheckEnough (costId);
            this.resourceCountLabel.text = code == ServerErrorCode.NO_ERROR ? cost.toMPString () : string.Format ("[color=#FF0000]{0}[/color]", cost.toMPString () );
        }

        private void BtnEvent(){
            // The window opens first and the use request follows immediately; no result is awaited
            // here.
            if (status.selectedPage == "open") {
                var window = new OpenPackageWindow (this._cowboyPackageData.id);
                SingletonData<PopupManager>.Instance.ShowWindow (window);
                DataHandler<CowboyPackageDataHandler>.Instance.WebUse (_cowboyPackageData.id);
            } else {
                // Resources are checked again on click rather than read from the label. A failing
                // code is handed to the error processing together with the cost id and this same
                // handler.
                ServerErrorCode code = ConfigHandler<ObjectDataHandler>.Instance.CheckEnough (this._cowboyPackageData.costId);
                if (code != ServerErrorCode.NO_ERROR) {
                    PopupManager.ProcessErrorCode (code, this._cowboyPackageData.costId, this.BtnEvent);
                } else {
                    var window = new BuyPackageConfirmWindow (this._cowboyPackageData.id, true);
                    SingletonData<PopupManager>.Instance.ShowWindow (window);
                }
            }
        }

        public static CowboySeniorPackageNode CreateInstance()
        {
            return (CowboySeniorPackageNode)UIPackage.CreateObject("CowboyPackUI", "CowboySeniorPackageNode");
        }
        
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.status = this.GetControllerAt(0);
            this.bg = (FairyGUI.GImage)this.GetChildAt(0);
            this.resourceIcon = (FairyGUI.GLoader)this.GetChildAt(1);
            this.nameLabel = (FairyGUI.GTextField)this.GetChildAt(3);
            this.countLabel = (FairyGUI.GTextField)this.GetChildAt(4);
            this.openLabel = (FairyGUI.GTextField)this.GetChildAt(5);
            this.resourceCountLabel = (FairyGUI.GTextField)this.GetChildAt(6);
        }
    }
}

/*
 * Shop cell for one prop. It shows the prop's icon, grade stars, name and effect text, plus a buy
 * button priced from the prop's cost config. ReloadData stores the prop in the component's data
 * and fills the display. Resource reload notifications then re-check whether the price is
 * affordable. Pressing buy sends a purchase and, on success, disables touch on the cell until a
 * purchase result for the same prop id arrives.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
    public class PropCellNode : GComponent
    {
        public GImage background;
        public WeaponInfoNode iconNode;
        public GTextField nameLabel;
        public GButton infoButton;
        public GGroup nameGrounp;
        public PropInfoNode infoNode;
        public BuyPropButton buyButton;

        public const string URL = "ui://i5c3g3ls7vs06r";

        public static PropCellNode CreateInstance()
        {
            return (PropCellNode)UIPackage.CreateObject("EducationUI", "PropCellNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            background = (GImage)this.GetChildAt(0);
            iconNode = (WeaponInfoNode)this.GetChildAt(1);
            nameLabel = (GTextField)this.GetChildAt(2);
            infoButton = (GButton)this.GetChildAt(3);
            nameGrounp = (GGroup)this.GetChildAt(4);
            infoNode = (PropInfoNode)this.GetChildAt(5);
            buyButton = (BuyPropButton)this.GetChildAt(6);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            Awake();
        }

        public override void Dispose()
        {
            OnDestroy();
            base.Dispose();
        }

        void Awake()
        {
            buyButton.onClick.Add(this.buyButtonEvent);
            GameLib.NotificationCenter.NotificationCenter.Default.Register(PropNotification.BuyPropResult, this,
                (GameLib.NotificationCenter.NotificationMessage msg) =>
                {
                    GameHTTP.WebSocketRequest request = msg.Source as GameHTTP.WebSocketRequest;
                    // Only a result whose propId matches this cell's prop turns touch back on.
                    // Results for other props leave this cell as it is.
                    if (data != null)
                    {
                        PropData propData = (PropData)data;
                        if (propData.id == request.Params.intValue("propId"))
                        {
                            touchable = true;
                        }
                    }
                });

            // 监听ResourceData改变.
            GameLib.NotificationCenter.NotificationCenter.Default.Register(ResourceDataHandler.DataReload, this,
                (GameLib.NotificationCenter.NotificationMessage msg) =>
                {
                    this.ReloadResource();
                });
        }

        void ReloadResource()
        {
            // Until ReloadData assigns a prop there is nothing to price, so resource notifications
            // do nothing.
            if (data == null)
            {
                return;
            }
            PropData propData = data as PropData;

            var costConfig = ConfigHandler<CostDataHandler>.Instance.GetCostConfig(propData.costId);
            // Takes the first cost entry and sets its count to the shop price for this grade. The
            // same price is shown on the button.
            var cost = costConfig.dictionaryValue(0);
           
            int count = DataHandler<BattleShopDataHandler>.Instance.GetCostCount(BattleShopType.Prop, propData.grade);
            cost["count"] = count;
       
            ServerErrorCode code = ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(costConfig);
            buyButton.text = count.toMPString();
            // Any code other than NO_ERROR shows the notEnough state.
            buyButton.resourceEnough.selectedPage = (code == ServerErrorCode.NO_ERROR) ? "enough" : "notEnough";
        }

        void OnDestroy()
        {
            buyButton.onClick.Remove(this.buyButtonEvent);
            GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister(this);
        }

        void buyButtonEvent()
        {
            if (data == null)
            {
                return;
            }
            PropData propData = (PropData)data;
            // Any code other than NO_ERROR goes to ProcessErrorCode, with this method passed as
            // the callback so it can run the purchase again.
            ServerErrorCode errorCode = DataHandler<PropDataHandler>.Instance.WebBuyProp(propData.id);
            if (errorCode != ServerErrorCode.NO_ERROR)
            {
                PopupManager.ProcessErrorCode(errorCode, propData.costId, this.buyButtonEvent);
            }
            else
            {
                // Touch stays off until the matching BuyPropResult notification arrives, so the
                // cell takes no taps in the meantime.
                touchable = false;
                EducationNode.educationNode.BuyObjectAnimation(iconNode, propData.GetObjectData);
            }
        }

        public void ReloadData(PropData data)
        {
            // The prop is stored first, because ReloadResource and the buy handler read it back
            // from data.
            this.data = data;

            // The button icon comes from the object config keyed by the first cost entry.
            var config = ConfigHandler<CostDataHandler>.Instance.GetFirstCost(data.costId);
            buyButton.icon = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(config.key).Url;
            ReloadResource();

            iconNode.iconSprite.url = data.GetObjectData.Url;

            var starNode = iconNode.starNode as CommonUI.StarGradeNode;
            starNode.list.numItems = data.grade;
            iconNode.durabilityStatus.selectedPage = "hide";

            nameLabel.text = Common.LocalizedStringForKey(data.GetObjectData.Title);

            infoNode.propDesc.text = string.Format(Common.LocalizedStringForKey("EFFECT:{0}"), Common.LocalizedStringForKey(data.GetObjectData.Desc));
            // Each format string is localized and then filled. For example, the prop's CD goes
            // into the localized shots text.
            infoNode.valueLabel.text = string.Format(Common.LocalizedStringForKey("{0} SHOTS"), data.CD);
        }
    }
}

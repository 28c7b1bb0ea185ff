/*
 * Binds the OrdersChestNode component of the OrderChestUI package to a description label, two
 * reward cells and a close button. OrdersChestWindow uses it as its main node. ConstructFromXML
 * maps children 2, 4, 5 and 6 by position, leaving children 0, 1 and 3 unbound.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace OrderChestUI
{
    public class OrdersChestNode : GComponent
    {
        public const string URL = "ui://vb7g5idmpb3k2";

        public GTextField descLabel;
        public OrdersChestRewardCellNode currentRewardNode;
        public OrdersChestRewardCellNode nextRewardNode;
        public GButton closeButton;

        public OrdersChestNode()
        {
        }

        public static OrdersChestNode CreateInstance()
        {
            return (OrdersChestNode)UIPackage.CreateObject("OrderChestUI", "OrdersChestNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            descLabel = (GTextField)GetChildAt(2);
            // Both reward cells must be OrdersChestRewardCellNode instances in the package, or
            // these casts throw.
            currentRewardNode = (OrdersChestRewardCellNode)GetChildAt(4);
            nextRewardNode = (OrdersChestRewardCellNode)GetChildAt(5);
            closeButton = (GButton)GetChildAt(6);
        }
    }
}

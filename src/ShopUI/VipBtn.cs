/*
 * GButton subclass for ShopUI's VipBtn that exposes two of its text fields.
 */
namespace ShopUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class VipBtn : GButton
    {
        public GTextField multipleCount;
        public GTextField dollarCount;
        public const string URL = "ui://xm3lzsavstutd";

        public static VipBtn CreateInstance()
        {
            return (VipBtn) UIPackage.CreateObject("ShopUI", "VipBtn");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Only children 2 and 8 are bound; the item's other children are not held in fields.
            this.multipleCount = (GTextField) base.GetChildAt(2);
            this.dollarCount = (GTextField) base.GetChildAt(8);
        }
    }
}

/*
 * ShopUI window wrapper holding its close button and a ShopListNodeBg.
 */
namespace ShopUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class ShopWindowNode : GComponent
    {
        public GButton closeButton;
        public ShopListNodeBg shopListNode;
        public const string URL = "ui://xm3lzsavstute";

        public static ShopWindowNode CreateInstance()
        {
            return (ShopWindowNode) UIPackage.CreateObject("ShopUI", "ShopWindowNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Binding starts at child 2; children 0 and 1 are not kept in fields.
            this.closeButton = (GButton) base.GetChildAt(2);
            // Child 3 must be built as ShopListNodeBg, which needs its own extension registered.
            this.shopListNode = (ShopListNodeBg) base.GetChildAt(3);
        }
    }
}

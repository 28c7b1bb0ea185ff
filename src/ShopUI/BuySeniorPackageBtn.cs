/*
 * GButton subclass for the ShopUI BuySeniorPackageBtn item, exposing its background, resource icon
 * and two text fields.
 */
namespace ShopUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class BuySeniorPackageBtn : GButton
    {
        public GImage bg;
        public GLoader resourceIcon;
        public GTextField nameLabel;
        public GTextField resourceCountLabel;
        public const string URL = "ui://xm3lzsav6jjw2";

        public static BuySeniorPackageBtn CreateInstance()
        {
            return (BuySeniorPackageBtn) UIPackage.CreateObject("ShopUI", "BuySeniorPackageBtn");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.bg = (GImage) base.GetChildAt(0);
            this.resourceIcon = (GLoader) base.GetChildAt(1);
            // Child 2 gets no field, so the name and count labels are read from indices 3 and 4.
            this.nameLabel = (GTextField) base.GetChildAt(3);
            this.resourceCountLabel = (GTextField) base.GetChildAt(4);
        }
    }
}

/*
 * Binds the EmailReward1 item's four children, background image, number text, name text and icon
 * loader, to fields by index.
 */
namespace EmailUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class EmailReward1 : GComponent
    {
        public GImage background;
        public GTextField rewardNumber;
        public GTextField rewardName;
        public GLoader icon;
        public const string URL = "ui://4okvlew2i2se18";

        public static EmailReward1 CreateInstance()
        {
            return (EmailReward1) UIPackage.CreateObject("EmailUI", "EmailReward1");
        }

        public override void ConstructFromXML(XML xml)
        {
            // Base construction must come before the GetChildAt calls, which throw if the item has
            // fewer than four children.
            base.ConstructFromXML(xml);
            this.background = (GImage) base.GetChildAt(0);
            this.rewardNumber = (GTextField) base.GetChildAt(1);
            this.rewardName = (GTextField) base.GetChildAt(2);
            this.icon = (GLoader) base.GetChildAt(3);
        }
    }
}

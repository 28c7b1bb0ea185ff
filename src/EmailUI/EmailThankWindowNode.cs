/*
 * Window content for the EmailUI thanks view, held by EmailThanksNode; its seven children map to
 * fields by index, and no controller is bound.
 */
namespace EmailUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class EmailThankWindowNode : GComponent
    {
        public GImage background;
        public GButton closeButton;
        public GTextField title;
        public GTextField label1;
        public GImage EmotionsImage;
        public GButton deleteButton;
        public GList list;
        /// <summary>
        /// Key for registering this class against its package item.
        /// </summary>
        public const string URL = "ui://4okvlew2la231o";

        public static EmailThankWindowNode CreateInstance()
        {
            return (EmailThankWindowNode) UIPackage.CreateObject("EmailUI", "EmailThankWindowNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            // Base builds the children from the package data before they are looked up by index.
            base.ConstructFromXML(xml);
            this.background = (GImage) base.GetChildAt(0);
            this.closeButton = (GButton) base.GetChildAt(1);
            this.title = (GTextField) base.GetChildAt(2);
            this.label1 = (GTextField) base.GetChildAt(3);
            this.EmotionsImage = (GImage) base.GetChildAt(4);
            this.deleteButton = (GButton) base.GetChildAt(5);
            this.list = (GList) base.GetChildAt(6);
        }
    }
}

/*
 * Typed wrapper for the EmailFBRewardNode item in the EmailUI package, exposing its controller and
 * eleven children as fields set by position in ConstructFromXML.
 */
namespace EmailUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class EmailFBRewardNode : GComponent
    {
        public Controller status;
        public GImage background;
        public GButton closeButton;
        public GTextField title;
        public GTextField label1;
        public GTextField content;
        public GButton grabButton;
        public EmailReward1 reward;
        public GImage EmotionsImage;
        public GButton deleteButton;
        public GGroup group;
        public EmailRewardsAnimationNode rewardAnimationNode;
        /// <summary>
        /// URL of the package item, used as the key when this class is registered as that item's
        /// extension.
        /// </summary>
        public const string URL = "ui://4okvlew2i2se10";

        public static EmailFBRewardNode CreateInstance()
        {
            // Throws InvalidCastException if the item is not built as this class, as when no
            // extension is registered for URL.
            return (EmailFBRewardNode) UIPackage.CreateObject("EmailUI", "EmailFBRewardNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // GetControllerAt(0) needs the item to define at least one controller.
            this.status = base.GetControllerAt(0);
            this.background = (GImage) base.GetChildAt(0);
            this.closeButton = (GButton) base.GetChildAt(1);
            this.title = (GTextField) base.GetChildAt(2);
            this.label1 = (GTextField) base.GetChildAt(3);
            this.content = (GTextField) base.GetChildAt(4);
            this.grabButton = (GButton) base.GetChildAt(5);
            this.reward = (EmailReward1) base.GetChildAt(6);
            this.EmotionsImage = (GImage) base.GetChildAt(7);
            this.deleteButton = (GButton) base.GetChildAt(8);
            this.group = (GGroup) base.GetChildAt(9);
            this.rewardAnimationNode = (EmailRewardsAnimationNode) base.GetChildAt(10);
        }
    }
}

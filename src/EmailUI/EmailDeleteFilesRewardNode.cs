/*
 * Typed FairyGUI view of an EmailUI package item: CreateInstance builds it, and ConstructFromXML
 * fills each field from a controller or child by index.
 */
namespace EmailUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class EmailDeleteFilesRewardNode : GComponent
    {
        public Controller status;
        public GImage backgorund;
        public GButton closeButton;
        public GTextField title;
        public GImage image;
        public GTextField label1;
        public EmailReward1 reward;
        public GButton grabButton;
        public GTextField content;
        public GButton deleteButton;
        public GGroup group;
        public EmailRewardsAnimationNode rewardAnimationNode;
        /// <summary>
        /// Registration key for FairyGUI's extension lookup of this item.
        /// </summary>
        public const string URL = "ui://4okvlew2i2se1k";

        public static EmailDeleteFilesRewardNode CreateInstance()
        {
            // The cast holds only if this class is registered as the item's extension; otherwise a
            // plain GComponent comes back and the cast throws.
            return (EmailDeleteFilesRewardNode) UIPackage.CreateObject("EmailUI", "EmailDeleteFilesRewardNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            // Runs first so the controllers and children exist before the lookups below.
            base.ConstructFromXML(xml);
            this.status = base.GetControllerAt(0);
            // Indices mirror the item's child order; moving a child in the package misassigns
            // fields or throws on the cast.
            this.backgorund = (GImage) base.GetChildAt(0);
            this.closeButton = (GButton) base.GetChildAt(1);
            this.title = (GTextField) base.GetChildAt(2);
            this.image = (GImage) base.GetChildAt(3);
            this.label1 = (GTextField) base.GetChildAt(4);
            this.reward = (EmailReward1) base.GetChildAt(5);
            this.grabButton = (GButton) base.GetChildAt(6);
            this.content = (GTextField) base.GetChildAt(7);
            this.deleteButton = (GButton) base.GetChildAt(8);
            this.group = (GGroup) base.GetChildAt(9);
            this.rewardAnimationNode = (EmailRewardsAnimationNode) base.GetChildAt(10);
        }
    }
}

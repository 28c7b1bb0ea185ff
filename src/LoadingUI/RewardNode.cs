/*
 * LoadingUI reward node wrapper binding a background image and title text from children 0 and 1.
 */
namespace LoadingUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class RewardNode : GComponent
    {
        public GImage background;
        public GTextField title;
        public const string URL = "ui://qzw832sidcymg";

        public static RewardNode CreateInstance()
        {
            return (RewardNode) UIPackage.CreateObject("LoadingUI", "RewardNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            // Base construction has to finish before GetChildAt can find these children.
            base.ConstructFromXML(xml);
            this.background = (GImage) base.GetChildAt(0);
            this.title = (GTextField) base.GetChildAt(1);
        }
    }
}

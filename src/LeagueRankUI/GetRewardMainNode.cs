/*
 * Field bindings for the LeagueRankUI GetRewardMainNode item, nine children in order with no
 * controller: labels, an image, a reward list, four text fields and an OK button.
 */
namespace LeagueRankUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class GetRewardMainNode : GComponent
    {
        public GLabel bgNode;
        public GImage bg1;
        public GLabel iconNode;
        public GList rewardList;
        public GTextField rewardLabel;
        public GTextField titleLabel2;
        public GTextField rankNameLabel;
        public GTextField tipsLabel;
        public GButton okBtn;
        /// <summary>
        /// Package item URL, the key for mapping this class onto the item.
        /// </summary>
        public const string URL = "ui://m27vcfavtqm0nq";

        public static GetRewardMainNode CreateInstance()
        {
            return (GetRewardMainNode) UIPackage.CreateObject("LeagueRankUI", "GetRewardMainNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            // Base setup comes first; afterwards children 0 to 8 are read in the order the package
            // stores them.
            base.ConstructFromXML(xml);
            this.bgNode = (GLabel) base.GetChildAt(0);
            this.bg1 = (GImage) base.GetChildAt(1);
            this.iconNode = (GLabel) base.GetChildAt(2);
            this.rewardList = (GList) base.GetChildAt(3);
            this.rewardLabel = (GTextField) base.GetChildAt(4);
            this.titleLabel2 = (GTextField) base.GetChildAt(5);
            this.rankNameLabel = (GTextField) base.GetChildAt(6);
            this.tipsLabel = (GTextField) base.GetChildAt(7);
            this.okBtn = (GButton) base.GetChildAt(8);
        }
    }
}

/*
 * Binds an image, title text and reward list from the LeagueRankRewardContentNode item, in child
 * order 0 to 2.
 */
namespace LeagueRankUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class LeagueRankRewardContentNode : GComponent
    {
        public GImage bg;
        public GTextField titleLabel;
        public GList rewardList;
        public const string URL = "ui://m27vcfav1112na";

        public static LeagueRankRewardContentNode CreateInstance()
        {
            return (LeagueRankRewardContentNode) UIPackage.CreateObject("LeagueRankUI", "LeagueRankRewardContentNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            // Children exist only after base construction, so this call stays ahead of the
            // lookups.
            base.ConstructFromXML(xml);
            this.bg = (GImage) base.GetChildAt(0);
            this.titleLabel = (GTextField) base.GetChildAt(1);
            this.rewardList = (GList) base.GetChildAt(2);
        }
    }
}

/*
 * Icon loader plus count text for a LeagueRankUI reward, taken from children 0 and 1.
 */
namespace LeagueRankUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class LeagueRankBigRewardNode : GComponent
    {
        public GLoader iconNode;
        public GTextField countLabel;
        public const string URL = "ui://m27vcfav1112n9";

        public static LeagueRankBigRewardNode CreateInstance()
        {
            // The CreateObject result is cast here, so the item needs this class registered as its
            // extension.
            return (LeagueRankBigRewardNode) UIPackage.CreateObject("LeagueRankUI", "LeagueRankBigRewardNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.iconNode = (GLoader) base.GetChildAt(0);
            this.countLabel = (GTextField) base.GetChildAt(1);
        }
    }
}

/*
 * Same two-field layout as LeagueRankBigRewardNode, icon loader at index 0 and count text at 1,
 * for a different package item.
 */
namespace LeagueRankUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class LeagueRankRewardNode : GComponent
    {
        public GLoader iconNode;
        public GTextField countLabel;
        public const string URL = "ui://m27vcfavtqm0np";

        public static LeagueRankRewardNode CreateInstance()
        {
            // The returned object is cast, which requires the extension registration for URL.
            return (LeagueRankRewardNode) UIPackage.CreateObject("LeagueRankUI", "LeagueRankRewardNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.iconNode = (GLoader) base.GetChildAt(0);
            this.countLabel = (GTextField) base.GetChildAt(1);
        }
    }
}

/*
 * Wrapper exposing the lone graph child of the LeagueRankGapNode item as gapNode.
 */
namespace LeagueRankUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class LeagueRankGapNode : GComponent
    {
        public GGraph gapNode;
        public const string URL = "ui://m27vcfavjuvxo4";

        public static LeagueRankGapNode CreateInstance()
        {
            return (LeagueRankGapNode) UIPackage.CreateObject("LeagueRankUI", "LeagueRankGapNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Child 0 has to be a GGraph; any other type makes this cast throw.
            this.gapNode = (GGraph) base.GetChildAt(0);
        }
    }
}

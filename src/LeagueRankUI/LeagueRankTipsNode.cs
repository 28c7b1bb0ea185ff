/*
 * Wraps the LeagueRankTipsNode item and keeps its one text child as titleLabel.
 */
namespace LeagueRankUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class LeagueRankTipsNode : GComponent
    {
        public GTextField titleLabel;
        /// <summary>
        /// Lookup key for the extension mapping.
        /// </summary>
        public const string URL = "ui://m27vcfavpr6fnf";

        public static LeagueRankTipsNode CreateInstance()
        {
            return (LeagueRankTipsNode) UIPackage.CreateObject("LeagueRankUI", "LeagueRankTipsNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Child 0 must be a GTextField for this cast to succeed.
            this.titleLabel = (GTextField) base.GetChildAt(0);
        }
    }
}

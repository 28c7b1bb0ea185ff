/*
 * Exposes the first three children of the LeagueRankTeamNode item as teamNode1 to teamNode3.
 */
namespace LeagueRankUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class LeagueRankTeamNode : GComponent
    {
        public GComponent teamNode1;
        public GComponent teamNode2;
        public GComponent teamNode3;
        public const string URL = "ui://m27vcfavpr6fne";

        public static LeagueRankTeamNode CreateInstance()
        {
            return (LeagueRankTeamNode) UIPackage.CreateObject("LeagueRankUI", "LeagueRankTeamNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Cast only to GComponent, so each child may be any component subclass, but plain
            // images or text fields would throw.
            this.teamNode1 = (GComponent) base.GetChildAt(0);
            this.teamNode2 = (GComponent) base.GetChildAt(1);
            this.teamNode3 = (GComponent) base.GetChildAt(2);
        }
    }
}

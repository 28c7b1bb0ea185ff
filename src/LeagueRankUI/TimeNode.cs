/*
 * GLabel subclass for the LeagueRankUI TimeNode item that adds a field for its group child.
 */
namespace LeagueRankUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class TimeNode : GLabel
    {
        public GGroup ground;
        public const string URL = "ui://m27vcfav1112nb";

        public static TimeNode CreateInstance()
        {
            return (TimeNode) UIPackage.CreateObject("LeagueRankUI", "TimeNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Only child index 2 is bound; lower-index children are not held in fields.
            this.ground = (GGroup) base.GetChildAt(2);
        }
    }
}

/*
 * Title bar wrapper for LeagueRankUI: background image, info button, title text, a cup component
 * and a group, bound by index 0 to 4.
 */
namespace LeagueRankUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class LeagueRankTitleNode : GComponent
    {
        public GImage bg;
        public GButton infoBtn;
        public GTextField titleLabel;
        public GComponent cupNode;
        public GGroup cupGrounp;
        public const string URL = "ui://m27vcfav1112n8";

        public static LeagueRankTitleNode CreateInstance()
        {
            return (LeagueRankTitleNode) UIPackage.CreateObject("LeagueRankUI", "LeagueRankTitleNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.bg = (GImage) base.GetChildAt(0);
            this.infoBtn = (GButton) base.GetChildAt(1);
            this.titleLabel = (GTextField) base.GetChildAt(2);
            this.cupNode = (GComponent) base.GetChildAt(3);
            // cupGrounp is a GGroup child at index 4; groups count in the child order like any
            // other object.
            this.cupGrounp = (GGroup) base.GetChildAt(4);
        }
    }
}

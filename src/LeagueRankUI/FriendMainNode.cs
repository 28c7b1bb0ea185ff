/*
 * View class for the LeagueRankUI FriendMainNode item: it exposes one controller and nine
 * children, including a LeagueRankFriendTitleNode and two lists, as fields assigned by index.
 */
namespace LeagueRankUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class FriendMainNode : GComponent
    {
        public Controller status;
        public GLabel bgNode;
        public GImage bg2;
        public GLoader bg3;
        public LeagueRankFriendTitleNode titleNode;
        public GGraph titleTempNode;
        public GGraph titleTempNode1;
        public GList list;
        public GList animationList;
        public GButton okBtn;
        public const string URL = "ui://m27vcfavtqm0nx";

        public static FriendMainNode CreateInstance()
        {
            return (FriendMainNode) UIPackage.CreateObject("LeagueRankUI", "FriendMainNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Controller 0 becomes status; the item must define it.
            this.status = base.GetControllerAt(0);
            this.bgNode = (GLabel) base.GetChildAt(0);
            this.bg2 = (GImage) base.GetChildAt(1);
            this.bg3 = (GLoader) base.GetChildAt(2);
            // Child 3 must be constructed as LeagueRankFriendTitleNode, so that type needs its
            // extension registered first.
            this.titleNode = (LeagueRankFriendTitleNode) base.GetChildAt(3);
            // Children 4 and 5 must be GGraph objects or these casts throw.
            this.titleTempNode = (GGraph) base.GetChildAt(4);
            this.titleTempNode1 = (GGraph) base.GetChildAt(5);
            this.list = (GList) base.GetChildAt(6);
            this.animationList = (GList) base.GetChildAt(7);
            this.okBtn = (GButton) base.GetChildAt(8);
        }
    }
}

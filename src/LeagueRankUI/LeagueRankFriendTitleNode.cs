/*
 * Wraps the LeagueRankFriendTitleNode item, binding its single text child as tipsLabel;
 * FriendMainNode holds one as titleNode.
 */
namespace LeagueRankUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class LeagueRankFriendTitleNode : GComponent
    {
        public GTextField tipsLabel;
        public const string URL = "ui://m27vcfavqwojnz";

        public static LeagueRankFriendTitleNode CreateInstance()
        {
            return (LeagueRankFriendTitleNode) UIPackage.CreateObject("LeagueRankUI", "LeagueRankFriendTitleNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Only child 0 is read, and it must be a text field.
            this.tipsLabel = (GTextField) base.GetChildAt(0);
        }
    }
}

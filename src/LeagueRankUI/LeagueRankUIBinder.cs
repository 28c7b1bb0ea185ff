/*
 * Maps each LeagueRankUI item URL to its class through FairyGUI's UIObjectFactory, so that
 * UIPackage builds that item as the matching subclass. After BindAll has run, creating an item by
 * package and name, or as a child inside another item, yields the registered class and runs its
 * ConstructFromXML, which binds fields by child index. BindAll keeps no state of its own, so all
 * it needs is to run before the first LeagueRankUI object is built.
 */
namespace LeagueRankUI
{
    using FairyGUI;

    public class LeagueRankUIBinder
    {
        /// <summary>
        /// Must run before any LeagueRankUI object is created. Items created earlier come back as
        /// plain components, and the casts in CreateInstance and ConstructFromXML fail.
        /// </summary>
        public static void BindAll()
        {
            // Each entry uses its class's URL constant, so it stays in step with that class when
            // its item id changes.
            UIObjectFactory.SetPackageItemExtension(LeagueRankMainNode.URL, typeof(LeagueRankMainNode));
            UIObjectFactory.SetPackageItemExtension(LeagueRankTitleNode.URL, typeof(LeagueRankTitleNode));
            UIObjectFactory.SetPackageItemExtension(LeagueRankBigRewardNode.URL, typeof(LeagueRankBigRewardNode));
            UIObjectFactory.SetPackageItemExtension(LeagueRankRewardContentNode.URL, typeof(LeagueRankRewardContentNode));
            // TimeNode extends GLabel, not GComponent. The factory builds whatever class is
            // registered, so this entry works the same as the others.
            UIObjectFactory.SetPackageItemExtension(TimeNode.URL, typeof(TimeNode));
            UIObjectFactory.SetPackageItemExtension(LeagueRankInfoNode.URL, typeof(LeagueRankInfoNode));
            UIObjectFactory.SetPackageItemExtension(LeagueRankGapNode.URL, typeof(LeagueRankGapNode));
            UIObjectFactory.SetPackageItemExtension(LeagueRankCellNode.URL, typeof(LeagueRankCellNode));
            UIObjectFactory.SetPackageItemExtension(LeagueRankTeamNode.URL, typeof(LeagueRankTeamNode));
            UIObjectFactory.SetPackageItemExtension(LeagueRankTipsNode.URL, typeof(LeagueRankTipsNode));
            UIObjectFactory.SetPackageItemExtension(LeagueRankNameNode.URL, typeof(LeagueRankNameNode));
            UIObjectFactory.SetPackageItemExtension(LeagueRankFriendTitleNode.URL, typeof(LeagueRankFriendTitleNode));
            UIObjectFactory.SetPackageItemExtension(LeagueRankAnimationCellNode.URL, typeof(LeagueRankAnimationCellNode));
            UIObjectFactory.SetPackageItemExtension(LeagueRankRewardNode.URL, typeof(LeagueRankRewardNode));
            UIObjectFactory.SetPackageItemExtension(GetRewardMainNode.URL, typeof(GetRewardMainNode));
            UIObjectFactory.SetPackageItemExtension(LeagueRankFriendMainNode.URL, typeof(LeagueRankFriendMainNode));
            UIObjectFactory.SetPackageItemExtension(LeagueRankFriendCellNode.URL, typeof(LeagueRankFriendCellNode));
            // FriendMainNode casts its child 3 to LeagueRankFriendTitleNode, so that earlier entry
            // must be in place before any FriendMainNode is created. All entries are set in this
            // one call, so their order here does not matter.
            UIObjectFactory.SetPackageItemExtension(FriendMainNode.URL, typeof(FriendMainNode));
            UIObjectFactory.SetPackageItemExtension(LeagueRankGetRewardMain.URL, typeof(LeagueRankGetRewardMain));
        }
    }
}

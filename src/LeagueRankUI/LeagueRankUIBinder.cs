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
            // Literal URLs must match the editor item ids exactly, because nothing here ties them
            // to a class constant.
            UIObjectFactory.SetPackageItemExtension("ui://m27vcfav1112n3", typeof(LeagueRankMainNode));
            // Entries that use a class's URL constant stay in step with that class when its item
            // id changes.
            UIObjectFactory.SetPackageItemExtension(LeagueRankTitleNode.URL, typeof(LeagueRankTitleNode));
            UIObjectFactory.SetPackageItemExtension(LeagueRankBigRewardNode.URL, typeof(LeagueRankBigRewardNode));
            UIObjectFactory.SetPackageItemExtension(LeagueRankRewardContentNode.URL, typeof(LeagueRankRewardContentNode));
            UIObjectFactory.SetPackageItemExtension(TimeNode.URL, typeof(TimeNode));
            UIObjectFactory.SetPackageItemExtension("ui://m27vcfav1112nc", typeof(LeagueRankInfoNode));
            UIObjectFactory.SetPackageItemExtension(LeagueRankGapNode.URL, typeof(LeagueRankGapNode));
            UIObjectFactory.SetPackageItemExtension("ui://m27vcfavpr6fnd", typeof(LeagueRankCellNode));
            UIObjectFactory.SetPackageItemExtension(LeagueRankTeamNode.URL, typeof(LeagueRankTeamNode));
            UIObjectFactory.SetPackageItemExtension(LeagueRankTipsNode.URL, typeof(LeagueRankTipsNode));
            UIObjectFactory.SetPackageItemExtension("ui://m27vcfavqoabny", typeof(LeagueRankNameNode));
            UIObjectFactory.SetPackageItemExtension(LeagueRankFriendTitleNode.URL, typeof(LeagueRankFriendTitleNode));
            UIObjectFactory.SetPackageItemExtension("ui://m27vcfavqwojo0", typeof(LeagueRankAnimationCellNode));
            UIObjectFactory.SetPackageItemExtension(LeagueRankRewardNode.URL, typeof(LeagueRankRewardNode));
            UIObjectFactory.SetPackageItemExtension(GetRewardMainNode.URL, typeof(GetRewardMainNode));
            UIObjectFactory.SetPackageItemExtension("ui://m27vcfavtqm0nr", typeof(LeagueRankFriendMainNode));
            UIObjectFactory.SetPackageItemExtension("ui://m27vcfavtqm0nw", typeof(LeagueRankFriendCellNode));
            UIObjectFactory.SetPackageItemExtension(FriendMainNode.URL, typeof(FriendMainNode));
            UIObjectFactory.SetPackageItemExtension("ui://m27vcfavxclinl", typeof(LeagueRankGetRewardMain));
        }
    }
}

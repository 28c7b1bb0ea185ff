/*
 * Registers nineteen BattlePrepareUI classes with FairyGUI's UIObjectFactory, each under its
 * package item URL. Objects later created from those items are then built as these classes, and
 * their ConstructFromXML overrides fill the typed fields. The calls only record mappings, so their
 * order among themselves doesn't matter; what matters is that all of them run before any of these
 * objects is created.
 */
namespace BattlePrepareUI
{
	using FairyGUI;

	public class BattlePrepareUIBinder
	{
		/// <summary>
		/// Run before any BattlePrepareUI object is created, or objects come out as plain components
		/// and the typed casts fail.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(ArenaNode.URL, typeof(ArenaNode));
			UIObjectFactory.SetPackageItemExtension(LoadingNode.URL, typeof(LoadingNode));
			// LeagueRankNode casts two of its children to LeagueRankButton and TimeIconNode, so
			// both must be registered as well for its construction to succeed.
			UIObjectFactory.SetPackageItemExtension(LeagueRankNode.URL, typeof(LeagueRankNode));
			UIObjectFactory.SetPackageItemExtension(LeagueRankButton.URL, typeof(LeagueRankButton));
			UIObjectFactory.SetPackageItemExtension(TimeIconNode.URL, typeof(TimeIconNode));
			UIObjectFactory.SetPackageItemExtension(LeagueButton.URL, typeof(LeagueButton));
			UIObjectFactory.SetPackageItemExtension(LeagueRankUpNode.URL, typeof(LeagueRankUpNode));
			UIObjectFactory.SetPackageItemExtension(SlotCellNode.URL, typeof(SlotCellNode));
			UIObjectFactory.SetPackageItemExtension(ChestStatusButton.URL, typeof(ChestStatusButton));
			UIObjectFactory.SetPackageItemExtension(UnlockingProgress.URL, typeof(UnlockingProgress));
			UIObjectFactory.SetPackageItemExtension(ChestRewardNode.URL, typeof(ChestRewardNode));
			UIObjectFactory.SetPackageItemExtension(PopupBgNode.URL, typeof(PopupBgNode));
			UIObjectFactory.SetPackageItemExtension(UnlockChestButton.URL, typeof(UnlockChestButton));
			UIObjectFactory.SetPackageItemExtension(NormalToolsADButton.URL, typeof(NormalToolsADButton));
			// BountyRewardInfoNode casts six of its children to this type, so it must be
			// registered for that node to build.
			UIObjectFactory.SetPackageItemExtension(RewardScopeInfoCellNode.URL, typeof(RewardScopeInfoCellNode));
			UIObjectFactory.SetPackageItemExtension(OpenChestNode.URL, typeof(OpenChestNode));
			UIObjectFactory.SetPackageItemExtension(RewardCellNode.URL, typeof(RewardCellNode));
			UIObjectFactory.SetPackageItemExtension(BountyButton.URL, typeof(BountyButton));
			UIObjectFactory.SetPackageItemExtension(BountyRewardInfoNode.URL, typeof(BountyRewardInfoNode));
		}
	}
}

/*
 * Maps CommonUI package item URLs to their C# classes in FairyGUI's object factory, so that items
 * created from the package come out as those classes.
 */
using FairyGUI;

namespace CommonUI
{
	public class CommonUIBinder
	{
		/// <summary>
		/// Run before any CommonUI object is created, or objects come out as plain components and
		/// the typed casts fail.
		/// </summary>
		public static void BindAll()
		{
			// Each entry keys on the class's URL constant. A class without an entry here is built
			// as its FairyGUI base type, so its ConstructFromXML override never runs and its
			// cached child fields stay null.
			UIObjectFactory.SetPackageItemExtension(AlertBuyPropNode.URL, typeof(AlertBuyPropNode));
			UIObjectFactory.SetPackageItemExtension(AlertCancelButton.URL, typeof(AlertCancelButton));
			UIObjectFactory.SetPackageItemExtension(AlertConfirmButton.URL, typeof(AlertConfirmButton));
			UIObjectFactory.SetPackageItemExtension(AlertConfirmNode.URL, typeof(AlertConfirmNode));
			UIObjectFactory.SetPackageItemExtension(AlertPopupWindow.URL, typeof(AlertPopupWindow));
			UIObjectFactory.SetPackageItemExtension(AlertPopupWindow2.URL, typeof(AlertPopupWindow2));
			UIObjectFactory.SetPackageItemExtension(BattleLockedNode.URL, typeof(BattleLockedNode));
			UIObjectFactory.SetPackageItemExtension(BuyPopupNode.URL, typeof(BuyPopupNode));
			UIObjectFactory.SetPackageItemExtension(BuyPropButton.URL, typeof(BuyPropButton));
			UIObjectFactory.SetPackageItemExtension(ConfirmButton.URL, typeof(ConfirmButton));
			UIObjectFactory.SetPackageItemExtension(CowboyLevelNode.URL, typeof(CowboyLevelNode));
			UIObjectFactory.SetPackageItemExtension(DurabilityNode.URL, typeof(DurabilityNode));
			UIObjectFactory.SetPackageItemExtension(MatesLockedNode.URL, typeof(MatesLockedNode));
			UIObjectFactory.SetPackageItemExtension(MinerProgressBar.URL, typeof(MinerProgressBar));
			UIObjectFactory.SetPackageItemExtension(NetworkLoadingNode.URL, typeof(NetworkLoadingNode));
			UIObjectFactory.SetPackageItemExtension(ProgressBar.URL, typeof(ProgressBar));
			UIObjectFactory.SetPackageItemExtension(ResourceNode.URL, typeof(ResourceNode));
			UIObjectFactory.SetPackageItemExtension(SayPopUpsNode.URL, typeof(SayPopUpsNode));
			UIObjectFactory.SetPackageItemExtension(TradeLockedNode.URL, typeof(TradeLockedNode));
			UIObjectFactory.SetPackageItemExtension(WeaponLockedNode.URL, typeof(WeaponLockedNode));
			// Nested types need entries too: ForemanAvatarNode casts its second child to
			// StarGradeNode, which holds only while StarGradeNode is registered before a
			// ForemanAvatarNode is created.
			UIObjectFactory.SetPackageItemExtension(AvatarNode.URL, typeof(AvatarNode));
			UIObjectFactory.SetPackageItemExtension(CupNode.URL, typeof(CupNode));
			UIObjectFactory.SetPackageItemExtension(ForemanAvatarNode.URL, typeof(ForemanAvatarNode));
			UIObjectFactory.SetPackageItemExtension(LeagueIconNode.URL, typeof(LeagueIconNode));
			UIObjectFactory.SetPackageItemExtension(StarGradeNode.URL, typeof(StarGradeNode));
			UIObjectFactory.SetPackageItemExtension(ItemIconNode.URL, typeof(ItemIconNode));
			UIObjectFactory.SetPackageItemExtension(PackageStarRangeNode.URL, typeof(PackageStarRangeNode));
			UIObjectFactory.SetPackageItemExtension(SpeedUpPropsIconNode.URL, typeof(SpeedUpPropsIconNode));
			UIObjectFactory.SetPackageItemExtension(ObjectIconNode2.URL, typeof(ObjectIconNode2));
			// CommonNameNode has no CreateInstance, but it still needs this entry, since its
			// status controller is set only in its own ConstructFromXML.
			UIObjectFactory.SetPackageItemExtension(CommonNameNode.URL, typeof(CommonNameNode));
		}
	}
}

using FairyGUI;

namespace EducationUI
{
	public class EducationUIBinder
	{
		/// <summary>
		/// Run before any EducationUI object is created, or objects come out as plain components and the
		/// typed casts fail.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(BuyPropButton.URL, typeof(BuyPropButton));
			UIObjectFactory.SetPackageItemExtension(EducationNode.URL, typeof(EducationNode));
			UIObjectFactory.SetPackageItemExtension(ExpProgressNode.URL, typeof(ExpProgressNode));
			UIObjectFactory.SetPackageItemExtension(IdleOreNode.URL, typeof(IdleOreNode));
			UIObjectFactory.SetPackageItemExtension(FaqBtn.URL, typeof(FaqBtn));
			UIObjectFactory.SetPackageItemExtension(FriendRequestNode.URL, typeof(FriendRequestNode));
			UIObjectFactory.SetPackageItemExtension(listBg.URL, typeof(listBg));
			UIObjectFactory.SetPackageItemExtension(LoginFbButton.URL, typeof(LoginFbButton));
			UIObjectFactory.SetPackageItemExtension(MantoActivateNode.URL, typeof(MantoActivateNode));
			UIObjectFactory.SetPackageItemExtension(MantoBottomNode.URL, typeof(MantoBottomNode));
			UIObjectFactory.SetPackageItemExtension(MantoCellNode.URL, typeof(MantoCellNode));
			UIObjectFactory.SetPackageItemExtension(MantoForemanNode.URL, typeof(MantoForemanNode));
			UIObjectFactory.SetPackageItemExtension(MantoListExtraNode.URL, typeof(MantoListExtraNode));
			UIObjectFactory.SetPackageItemExtension(MantoNode.URL, typeof(MantoNode));
			UIObjectFactory.SetPackageItemExtension(MantoRewardBtn.URL, typeof(MantoRewardBtn));
			UIObjectFactory.SetPackageItemExtension(MantoUnlockBtn.URL, typeof(MantoUnlockBtn));
			UIObjectFactory.SetPackageItemExtension(MantoUnlockCostNode.URL, typeof(MantoUnlockCostNode));
			UIObjectFactory.SetPackageItemExtension(MantoUnlockedNode.URL, typeof(MantoUnlockedNode));
			UIObjectFactory.SetPackageItemExtension(MantoUnlockingNode.URL, typeof(MantoUnlockingNode));
			UIObjectFactory.SetPackageItemExtension(MinerProgressNode.URL, typeof(MinerProgressNode));
			UIObjectFactory.SetPackageItemExtension(OrderCompleteCountSelectedBtn.URL, typeof(OrderCompleteCountSelectedBtn));
			UIObjectFactory.SetPackageItemExtension(PlayerRequstCellNode.URL, typeof(PlayerRequstCellNode));
			UIObjectFactory.SetPackageItemExtension(PropInfoNode.URL, typeof(PropInfoNode));
			UIObjectFactory.SetPackageItemExtension(PropsChangeCellNode.URL, typeof(PropsChangeCellNode));
			UIObjectFactory.SetPackageItemExtension(PropSelecteNode.URL, typeof(PropSelecteNode));
			UIObjectFactory.SetPackageItemExtension(PropsShopButton.URL, typeof(PropsShopButton));
			UIObjectFactory.SetPackageItemExtension(RemoveButton.URL, typeof(RemoveButton));
			UIObjectFactory.SetPackageItemExtension(ResourceNode.URL, typeof(ResourceNode));
			UIObjectFactory.SetPackageItemExtension(SearchBar.URL, typeof(SearchBar));
			UIObjectFactory.SetPackageItemExtension(StatusNode.URL, typeof(StatusNode));
			UIObjectFactory.SetPackageItemExtension(WeaponInfoNode.URL, typeof(WeaponInfoNode));
			UIObjectFactory.SetPackageItemExtension(WeaponShopBtn.URL, typeof(WeaponShopBtn));
			UIObjectFactory.SetPackageItemExtension(WeaponTab.URL, typeof(WeaponTab));
		}
	}
}

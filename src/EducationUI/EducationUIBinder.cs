/*
 * Registers, for each custom EducationUI component, the class that FairyGUI's object factory
 * builds for the package item of that URL. Once BindAll has run, UIPackage.CreateObject and a
 * parent's ConstructFromXML produce these classes. Their constructors then wire click handlers,
 * and their ConstructFromXML overrides bind named or indexed children.
 * EducationNode.CreateInstance and the typed child casts across the package rely on this. Each
 * line pairs a class's URL constant with that same class, so the constant must match the item's id
 * in the package.
 */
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
			// AttributeNode binds its status controller and value label by name in
			// ConstructFromXML, which only runs for the registered class.
			UIObjectFactory.SetPackageItemExtension(AttributeNode.URL, typeof(AttributeNode));
			// Registering BagBtn makes its constructor run when the package builds it, adding the
			// click that posts the bag notification.
			UIObjectFactory.SetPackageItemExtension(BagBtn.URL, typeof(BagBtn));
			// BattlePrepareHeroCellNode casts its children by index to HeroIconNode and
			// RedPointButton, both registered below; the order of these calls does not matter as
			// long as all run before creation.
			UIObjectFactory.SetPackageItemExtension(BattlePrepareHeroCellNode.URL, typeof(BattlePrepareHeroCellNode));
			// BattleUpgradeNode binds its close button and list by child index, so the package's
			// child order must stay as the code reads it.
			UIObjectFactory.SetPackageItemExtension(BattleUpgradeNode.URL, typeof(BattleUpgradeNode));
			UIObjectFactory.SetPackageItemExtension(BuyPropButton.URL, typeof(BuyPropButton));
			UIObjectFactory.SetPackageItemExtension(BuyWeaponButton.URL, typeof(BuyWeaponButton));
			// ChallengeBtn, DailyQuestsBtn, BagBtn and CowboyBtn are side entries whose Reload
			// sets both the red point and the matching flag in the combo box's redPointFlags.
			UIObjectFactory.SetPackageItemExtension(ChallengeBtn.URL, typeof(ChallengeBtn));
			UIObjectFactory.SetPackageItemExtension(ChestProgressNode.URL, typeof(ChestProgressNode));
			UIObjectFactory.SetPackageItemExtension(ComplexItemNode.URL, typeof(ComplexItemNode));
			// CowboyBtn's constructor adds the click that opens the cowboy pack window, and its
			// ConstructFromXML binds guideTouch and redPoint, which its Reload then needs.
			UIObjectFactory.SetPackageItemExtension(CowboyBtn.URL, typeof(CowboyBtn));
			UIObjectFactory.SetPackageItemExtension(DailyQuestsBtn.URL, typeof(DailyQuestsBtn));
			// DailyRewardBtn exposes guideTouch only after its ConstructFromXML runs.
			UIObjectFactory.SetPackageItemExtension(DailyRewardBtn.URL, typeof(DailyRewardBtn));
			// EducationNode.CreateInstance casts the created object to EducationNode. Its
			// ConstructFromXML casts children to StatusNode, TradeNode, WeaponNode, SubTopBar,
			// GroundNode, EntryComboBox, DailyRewardBtn and NpcButton, each registered in this
			// list.
			UIObjectFactory.SetPackageItemExtension(EducationNode.URL, typeof(EducationNode));
			UIObjectFactory.SetPackageItemExtension(EffectPoolNode.URL, typeof(EffectPoolNode));
			UIObjectFactory.SetPackageItemExtension(EntryComboBox.URL, typeof(EntryComboBox));
			UIObjectFactory.SetPackageItemExtension(EntryContentNode.URL, typeof(EntryContentNode));
			UIObjectFactory.SetPackageItemExtension(EventPackBtn.URL, typeof(EventPackBtn));
			UIObjectFactory.SetPackageItemExtension(ExchangeTradeRefreshTimeNode.URL, typeof(ExchangeTradeRefreshTimeNode));
			UIObjectFactory.SetPackageItemExtension(ExpProgressNode.URL, typeof(ExpProgressNode));
			UIObjectFactory.SetPackageItemExtension(FastSpeedUpPropListNode.URL, typeof(FastSpeedUpPropListNode));
			UIObjectFactory.SetPackageItemExtension(FastSpeedUpPropsBtn.URL, typeof(FastSpeedUpPropsBtn));
			UIObjectFactory.SetPackageItemExtension(FbShareRewardBtn.URL, typeof(FbShareRewardBtn));
			UIObjectFactory.SetPackageItemExtension(FuseBtn.URL, typeof(FuseBtn));
			UIObjectFactory.SetPackageItemExtension(FuseCellNode.URL, typeof(FuseCellNode));
			UIObjectFactory.SetPackageItemExtension(FuseNeedCellNode.URL, typeof(FuseNeedCellNode));
			UIObjectFactory.SetPackageItemExtension(GroundNode.URL, typeof(GroundNode));
			// HeroIconNode carries the teamLabel that BattlePrepareHeroCellNode's battleIndex
			// setter writes.
			UIObjectFactory.SetPackageItemExtension(HeroIconNode.URL, typeof(HeroIconNode));
			UIObjectFactory.SetPackageItemExtension(IdleOreNode.URL, typeof(IdleOreNode));
			UIObjectFactory.SetPackageItemExtension(FaqBtn.URL, typeof(FaqBtn));
			UIObjectFactory.SetPackageItemExtension(FriendRequestNode.URL, typeof(FriendRequestNode));
			UIObjectFactory.SetPackageItemExtension(listBg.URL, typeof(listBg));
			UIObjectFactory.SetPackageItemExtension(LoginFbButton.URL, typeof(LoginFbButton));
			UIObjectFactory.SetPackageItemExtension(MantoActivateNode.URL, typeof(MantoActivateNode));
			UIObjectFactory.SetPackageItemExtension(MantoBottomNode.URL, typeof(MantoBottomNode));
			UIObjectFactory.SetPackageItemExtension(MantoGroundNode.URL, typeof(MantoGroundNode));
			UIObjectFactory.SetPackageItemExtension(MantoTopBar.URL, typeof(MantoTopBar));
			UIObjectFactory.SetPackageItemExtension(GoldBoxNode.URL, typeof(GoldBoxNode));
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
			// NpcButton supplies the graph where EducationNode places the guide character's Spine
			// animation.
			UIObjectFactory.SetPackageItemExtension(NpcButton.URL, typeof(NpcButton));
			UIObjectFactory.SetPackageItemExtension(ObjectLocusNode.URL, typeof(ObjectLocusNode));
			UIObjectFactory.SetPackageItemExtension(OrderCellNode.URL, typeof(OrderCellNode));
			UIObjectFactory.SetPackageItemExtension(OrderCellSpeedLabel.URL, typeof(OrderCellSpeedLabel));
			UIObjectFactory.SetPackageItemExtension(OrderChestBtn.URL, typeof(OrderChestBtn));
			UIObjectFactory.SetPackageItemExtension(OrderCompleteCountSelectedBtn.URL, typeof(OrderCompleteCountSelectedBtn));
			UIObjectFactory.SetPackageItemExtension(OrderCompleteCountSelectedNode.URL, typeof(OrderCompleteCountSelectedNode));
			UIObjectFactory.SetPackageItemExtension(OrderRequestItem.URL, typeof(OrderRequestItem));
			UIObjectFactory.SetPackageItemExtension(PlayerRequstCellNode.URL, typeof(PlayerRequstCellNode));
			UIObjectFactory.SetPackageItemExtension(PlayPropCellNode.URL, typeof(PlayPropCellNode));
			UIObjectFactory.SetPackageItemExtension(PlayPropsNode.URL, typeof(PlayPropsNode));
			UIObjectFactory.SetPackageItemExtension(PropCellNode.URL, typeof(PropCellNode));
			UIObjectFactory.SetPackageItemExtension(PropInfoNode.URL, typeof(PropInfoNode));
			UIObjectFactory.SetPackageItemExtension(PropsCellNode.URL, typeof(PropsCellNode));
			UIObjectFactory.SetPackageItemExtension(PropsChangeCellNode.URL, typeof(PropsChangeCellNode));
			UIObjectFactory.SetPackageItemExtension(PropSelectButton.URL, typeof(PropSelectButton));
			UIObjectFactory.SetPackageItemExtension(PropSelecteNode.URL, typeof(PropSelecteNode));
			UIObjectFactory.SetPackageItemExtension(PropsShopButton.URL, typeof(PropsShopButton));
			UIObjectFactory.SetPackageItemExtension(RaidBtn.URL, typeof(RaidBtn));
			// RedPointButton is the type BattlePrepareHeroCellNode gives its equipment and upgrade
			// buttons.
			UIObjectFactory.SetPackageItemExtension(RedPointButton.URL, typeof(RedPointButton));
			UIObjectFactory.SetPackageItemExtension(RemoveButton.URL, typeof(RemoveButton));
			UIObjectFactory.SetPackageItemExtension(ResourceNode.URL, typeof(ResourceNode));
			UIObjectFactory.SetPackageItemExtension(SearchBar.URL, typeof(SearchBar));
			// StatusNode holds the dollar and gold counters that EducationNode's reward animations
			// read.
			UIObjectFactory.SetPackageItemExtension(StatusNode.URL, typeof(StatusNode));
			// SubTopBar carries the weapon bar whose status and skillType pages EducationNode
			// switches when it opens the weapon shop.
			UIObjectFactory.SetPackageItemExtension(SubTopBar.URL, typeof(SubTopBar));
			UIObjectFactory.SetPackageItemExtension(TimeLabelNode.URL, typeof(TimeLabelNode));
			UIObjectFactory.SetPackageItemExtension(TradeCellNode.URL, typeof(TradeCellNode));
			UIObjectFactory.SetPackageItemExtension(TradeConfirmButton.URL, typeof(TradeConfirmButton));
			UIObjectFactory.SetPackageItemExtension(TradeNode.URL, typeof(TradeNode));
			UIObjectFactory.SetPackageItemExtension(UserAvatarNode.URL, typeof(UserAvatarNode));
			UIObjectFactory.SetPackageItemExtension(WeaponBar.URL, typeof(WeaponBar));
			UIObjectFactory.SetPackageItemExtension(WeaponCellNode.URL, typeof(WeaponCellNode));
			UIObjectFactory.SetPackageItemExtension(WeaponGroundNode.URL, typeof(WeaponGroundNode));
			UIObjectFactory.SetPackageItemExtension(WeaponInfoNode.URL, typeof(WeaponInfoNode));
			// WeaponNode receives the Tab value that EducationNode sets when it opens the weapon
			// or prop shop.
			UIObjectFactory.SetPackageItemExtension(WeaponNode.URL, typeof(WeaponNode));
			UIObjectFactory.SetPackageItemExtension(WeaponShopBtn.URL, typeof(WeaponShopBtn));
			UIObjectFactory.SetPackageItemExtension(WeaponTab.URL, typeof(WeaponTab));
		}
	}
}

/*
 * Tells FairyGUI which class to build for each Battle package item, keyed by the item's URL, so
 * objects made from the package come out as these node types with the fields their
 * ConstructFromXML binds. BindAll must run before any of these items is created.
 */
namespace Battle
{
	using FairyGUI;

	public class BattleBinder
	{
		/// <summary>
		/// EquipmentSkillButton and EquipmentSkillIconNode hold the URLs that the stale PropButton
		/// and PropIconNode also name.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(BattleSettingNode.URL, typeof(BattleSettingNode));
			UIObjectFactory.SetPackageItemExtension(BloodBar.URL, typeof(BloodBar));
			UIObjectFactory.SetPackageItemExtension(BuffAniNode.URL, typeof(BuffAniNode));
			UIObjectFactory.SetPackageItemExtension(BuffNode.URL, typeof(BuffNode));
			// EffectLabel.CreateInstance casts what UIPackage.CreateObject returns; without this
			// line that cast would meet a plain GComponent and fail.
			UIObjectFactory.SetPackageItemExtension(EffectLabel.URL, typeof(EffectLabel));
			UIObjectFactory.SetPackageItemExtension(EquipmentSkillButton.URL, typeof(EquipmentSkillButton));
			UIObjectFactory.SetPackageItemExtension(EquipmentSkillIconListNode.URL, typeof(EquipmentSkillIconListNode));
			UIObjectFactory.SetPackageItemExtension(EquipmentSkillIconNode.URL, typeof(EquipmentSkillIconNode));
			UIObjectFactory.SetPackageItemExtension(HeroAnimeNode.URL, typeof(HeroAnimeNode));
			UIObjectFactory.SetPackageItemExtension(HeroAvatarNode.URL, typeof(HeroAvatarNode));
			UIObjectFactory.SetPackageItemExtension(HeroNode.URL, typeof(HeroNode));
			UIObjectFactory.SetPackageItemExtension(HeroSkillBtn.URL, typeof(HeroSkillBtn));
			UIObjectFactory.SetPackageItemExtension(HeroSkillNode.URL, typeof(HeroSkillNode));
			UIObjectFactory.SetPackageItemExtension(ShootButton.URL, typeof(ShootButton));
			// The same holds for TipsLabel.CreateInstance, whose isCrit controller and labels are
			// bound only when the item is built as TipsLabel.
			UIObjectFactory.SetPackageItemExtension(TipsLabel.URL, typeof(TipsLabel));
			UIObjectFactory.SetPackageItemExtension(WinnerNode.URL, typeof(WinnerNode));
		}
	}
}

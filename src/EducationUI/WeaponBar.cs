namespace EducationUI
{
	/// <summary>
	/// The weapon page's bar: on its "weapon" page the weapon and armor tabs, on its "prop" page the
	/// props' title. A tab's tap lists the shop's weapons or armors.
	/// </summary>
	public class WeaponBar : FairyGUI.GComponent
	{
		public FairyGUI.Controller status;
		public WeaponTab weaponTab;

		public const string URL = "ui://i5c3g3lswpbar0";

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			this.weaponTab.weaponTap.onClick.Add(() => this.ShowTab("weapon", WeaponNodeTab.Weapon));
			this.weaponTab.armorTap.onClick.Add(() => this.ShowTab("armor", WeaponNodeTab.Armor));
		}

		private void ShowTab(string skillType, WeaponNodeTab tab)
		{
			this.weaponTab.skillType.selectedPage = skillType;
			EducationNode.educationNode.weaponNode.Tab = tab;
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.status = this.GetController("status");
			this.weaponTab = (WeaponTab)this.GetChild("weaponTab");
		}
	}
}

/*
 * EducationUI tab strip whose first controller is bound as skillType, with two tab buttons and
 * their group at child indexes 0 to 2. All of them are bound in ConstructFromXML.
 */
namespace EducationUI
{
	public class WeaponTab : FairyGUI.GComponent
    {
		public FairyGUI.Controller skillType;
		public FairyGUI.GButton weaponTap;
		public FairyGUI.GButton armorTap;
		public FairyGUI.GGroup tabGroup;

		public const string URL = "ui://i5c3g3lsgx2j53";

		public WeaponTab()
		{
		}

		public static WeaponTab CreateInstance()
		{
			return (WeaponTab)FairyGUI.UIPackage.CreateObject("EducationUI", "WeaponTab");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.skillType = this.GetControllerAt(0);
			this.weaponTap = (FairyGUI.GButton)this.GetChildAt(0);
			this.armorTap = (FairyGUI.GButton)this.GetChildAt(1);
			this.tabGroup = (FairyGUI.GGroup)this.GetChildAt(2);
		}
	}
}

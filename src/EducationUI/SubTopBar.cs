namespace EducationUI
{
	/// <summary>
	/// The bar under the main screen's status bar; the weapon page's bar is in it.
	/// </summary>
	public class SubTopBar : FairyGUI.GComponent
	{
		public WeaponBar weaponBar;

		public const string URL = "ui://i5c3g3lsstbar0";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.weaponBar = (WeaponBar)this.GetChild("weaponBar");
		}
	}
}

namespace EducationUI
{
	/// <summary>
	/// The main screen's ground; the weapon page's ground is in it.
	/// </summary>
	public class GroundNode : FairyGUI.GComponent
	{
		public WeaponGroundNode weaponGroundNode;

		public const string URL = "ui://i5c3g3lsgrnd0";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.weaponGroundNode = (WeaponGroundNode)this.GetChild("weaponGroundNode");
		}
	}
}

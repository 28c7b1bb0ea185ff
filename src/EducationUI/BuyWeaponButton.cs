namespace EducationUI
{
	/// <summary>
	/// The price button of a weapon or armor in the battle shop: its page says whether the player
	/// can pay.
	/// </summary>
	public class BuyWeaponButton : FairyGUI.GButton
	{
		public FairyGUI.Controller resourceEnough;

		public const string URL = "ui://i5c3g3lsbwbtn0";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.resourceEnough = this.GetController("resourceEnough");
		}
	}
}

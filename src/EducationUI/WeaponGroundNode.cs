namespace EducationUI
{
	/// <summary>
	/// The weapon page's ground with its two shops' buttons: the weapon shop and the prop shop.
	/// </summary>
	public class WeaponGroundNode : FairyGUI.GComponent
	{
		public WeaponShopBtn weaponShopBtn;
		public PropsShopButton propsShopButton;

		public const string URL = "ui://i5c3g3lswpgrd0";

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			this.weaponShopBtn.onClick.Add(() => EducationNode.educationNode.GotoWeaponShopWeaponEvent());
			this.propsShopButton.onClick.Add(() => EducationNode.educationNode.GotoWeaponPropShop());
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.weaponShopBtn = (WeaponShopBtn)this.GetChild("weaponShopBtn");
			this.propsShopButton = (PropsShopButton)this.GetChild("propsShopButton");
		}
	}
}

/*
 * Button from the EducationUI package that binds its first controller as resourceEnough and its
 * first child as a background image. Both are bound in ConstructFromXML after base construction.
 */
namespace EducationUI
{
	public class BuyPropButton : FairyGUI.GButton
    {
		public FairyGUI.Controller resourceEnough;
		public FairyGUI.GImage background;

		public const string URL = "ui://i5c3g3ls7vs06s";

		public BuyPropButton()
		{
		}

		public static BuyPropButton CreateInstance()
		{
			return (BuyPropButton)FairyGUI.UIPackage.CreateObject("EducationUI", "BuyPropButton");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.resourceEnough = this.GetControllerAt(0);
			this.background = (FairyGUI.GImage)this.GetChildAt(0);
		}
	}
}

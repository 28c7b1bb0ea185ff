/*
 * A button type for the CommonUI BuyPropButton item that keeps its first controller as state once
 * built from XML.
 */
namespace CommonUI
{
	public class BuyPropButton : FairyGUI.GButton
	{
		public FairyGUI.Controller state;

		public const string URL = "ui://qplaitbvbpbtn1";

		public BuyPropButton()
		{
		}

		public static BuyPropButton CreateInstance()
		{
			return (BuyPropButton)FairyGUI.UIPackage.CreateObject("CommonUI", "BuyPropButton");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Controllers exist only after base construction, so this must follow it.
			this.state = this.GetControllerAt(0);
		}
	}
}

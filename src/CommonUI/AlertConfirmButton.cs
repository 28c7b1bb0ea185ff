/*
 * Button from the CommonUI package whose ConstructFromXML binds its first controller as status and
 * its first child as a nested BuyPropButton, once base construction has made them.
 */
namespace CommonUI
{
	public class AlertConfirmButton : FairyGUI.GButton
    {
		public FairyGUI.Controller status;
		public BuyPropButton buyBtn;

		public const string URL = "ui://qplaitbvehrqa3j";

		public AlertConfirmButton()
		{
		}

		public static AlertConfirmButton CreateInstance()
		{
			return (AlertConfirmButton)FairyGUI.UIPackage.CreateObject("CommonUI", "AlertConfirmButton");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.status = this.GetControllerAt(0);
			this.buyBtn = (BuyPropButton)this.GetChildAt(0);
		}
	}
}

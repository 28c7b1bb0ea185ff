/*
 * Button from EducationUI with five child graphics and texts that ConstructFromXML binds at
 * indexes 0 to 4.
 */
namespace EducationUI
{
	public class LoginFbButton : FairyGUI.GButton
    {
		public FairyGUI.Controller status;
		public FairyGUI.GImage blueBackground;
		public FairyGUI.GImage orangeBackground;
		public FairyGUI.GImage facebookIcon;
		public FairyGUI.GTextField loginLabel;
		public FairyGUI.GTextField grabLabel;

		public const string URL = "ui://i5c3g3lsidc97w";

		public LoginFbButton()
		{
		}

		public static LoginFbButton CreateInstance()
		{
			return (LoginFbButton)FairyGUI.UIPackage.CreateObject("EducationUI", "LoginFbButton");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// The status controller is read from index 1, not 0, so it is the second controller
			// defined on this button. The one at index 0 is left unbound.
			this.status = this.GetControllerAt(1);
			this.blueBackground = (FairyGUI.GImage)this.GetChildAt(0);
			this.orangeBackground = (FairyGUI.GImage)this.GetChildAt(1);
			this.facebookIcon = (FairyGUI.GImage)this.GetChildAt(2);
			this.loginLabel = (FairyGUI.GTextField)this.GetChildAt(3);
			this.grabLabel = (FairyGUI.GTextField)this.GetChildAt(4);
		}
	}
}

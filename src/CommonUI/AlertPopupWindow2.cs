/*
 * Two-button CommonUI alert built on GLabel, so the base class keeps handling its title and icon.
 * ConstructFromXML binds the two backgrounds plus the cancel and confirm buttons at child indexes
 * 0 to 3, after base construction.
 */
namespace CommonUI
{
	public class AlertPopupWindow2 : FairyGUI.GLabel
    {
		public FairyGUI.GImage background;
		public FairyGUI.GImage contentBackground;
		public AlertCancelButton cancelButton;
		public AlertConfirmButton sureButton;

		public const string URL = "ui://qplaitbvidc91i";

		public AlertPopupWindow2()
		{
		}

		public static AlertPopupWindow2 CreateInstance()
		{
			return (AlertPopupWindow2)FairyGUI.UIPackage.CreateObject("CommonUI", "AlertPopupWindow2");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.background = (FairyGUI.GImage)this.GetChildAt(0);
			this.contentBackground = (FairyGUI.GImage)this.GetChildAt(1);
			this.cancelButton = (AlertCancelButton)this.GetChildAt(2);
			this.sureButton = (AlertConfirmButton)this.GetChildAt(3);
		}
	}
}

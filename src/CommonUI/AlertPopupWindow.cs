/*
 * Typed wrapper for a one-button CommonUI alert with a title, plain-text content, a confirm button
 * and a close button. CreateInstance creates it by package and item name. The cast there throws
 * unless FairyGUI builds that item as this class.
 */
namespace CommonUI
{
	public class AlertPopupWindow : FairyGUI.GComponent
    {
		public FairyGUI.GImage background;
		public FairyGUI.GImage subBackground;
		public FairyGUI.GButton closeButton;
		public FairyGUI.GTextField titleLabel;
		public FairyGUI.GTextField contentLabel;
		public AlertConfirmButton confirmButton;
		public FairyGUI.GGroup mainGruop;

		public const string URL = "ui://qplaitbvpfu212";

		public AlertPopupWindow()
		{
		}

		public static AlertPopupWindow CreateInstance()
		{
			return (AlertPopupWindow)FairyGUI.UIPackage.CreateObject("CommonUI", "AlertPopupWindow");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Fields stay null until this runs. Every index from 0 to 6 is bound, so the component
			// must keep at least seven children in this order.
			this.background = (FairyGUI.GImage)this.GetChildAt(0);
			this.subBackground = (FairyGUI.GImage)this.GetChildAt(1);
			this.closeButton = (FairyGUI.GButton)this.GetChildAt(2);
			this.titleLabel = (FairyGUI.GTextField)this.GetChildAt(3);
			this.contentLabel = (FairyGUI.GTextField)this.GetChildAt(4);
			this.confirmButton = (AlertConfirmButton)this.GetChildAt(5);
			this.mainGruop = (FairyGUI.GGroup)this.GetChildAt(6);
		}
	}
}

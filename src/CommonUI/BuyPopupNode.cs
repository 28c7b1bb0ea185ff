/*
 * Typed wrapper for a CommonUI purchase popup with a title, content text, a close button and a
 * BuyPropButton. FairyGUI calls ConstructFromXML after building the children, and it binds the
 * fields to indexes 0 to 6. Until then every field is null.
 */
namespace CommonUI
{
	public class BuyPopupNode : FairyGUI.GComponent
    {
		public FairyGUI.GImage background;
		public FairyGUI.GImage bg2;
		public FairyGUI.GButton closeButton;
		public FairyGUI.GTextField titleLabel;
		public FairyGUI.GTextField contentLabel;
		public BuyPropButton buyProps;
		public FairyGUI.GGroup mainGroup;

		public const string URL = "ui://qplaitbvehrqa3g";

		public BuyPopupNode()
		{
		}

		public static BuyPopupNode CreateInstance()
		{
			return (BuyPopupNode)FairyGUI.UIPackage.CreateObject("CommonUI", "BuyPopupNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.background = (FairyGUI.GImage)this.GetChildAt(0);
			this.bg2 = (FairyGUI.GImage)this.GetChildAt(1);
			this.closeButton = (FairyGUI.GButton)this.GetChildAt(2);
			this.titleLabel = (FairyGUI.GTextField)this.GetChildAt(3);
			this.contentLabel = (FairyGUI.GTextField)this.GetChildAt(4);
			// Child 5 must be created as BuyPropButton for this cast to succeed.
			this.buyProps = (BuyPropButton)this.GetChildAt(5);
			this.mainGroup = (FairyGUI.GGroup)this.GetChildAt(6);
		}
	}
}

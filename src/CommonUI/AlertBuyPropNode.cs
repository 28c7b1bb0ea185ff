/*
 * Typed wrapper for a CommonUI popup that pairs a rich-text message with a confirm button, a buy
 * button and a close button. CreateInstance builds it from the package. FairyGUI then calls
 * ConstructFromXML, which binds each field by child index after the base class has built the
 * children.
 */
namespace CommonUI
{
	public class AlertBuyPropNode : FairyGUI.GComponent
    {
		public FairyGUI.GImage background;
		public FairyGUI.GImage popbg;
		public FairyGUI.GTextField title;
		public FairyGUI.GRichTextField contentLabel;
		public AlertConfirmButton confirmButton;
		public BuyPropButton buyPropsButton;
		public FairyGUI.GButton closeButton;
		public FairyGUI.GGroup mainGroup;

		public const string URL = "ui://qplaitbvkx5va3x";

		public AlertBuyPropNode()
		{
		}

		public static AlertBuyPropNode CreateInstance()
		{
			return (AlertBuyPropNode)FairyGUI.UIPackage.CreateObject("CommonUI", "AlertBuyPropNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Indexes follow the child order set in the editor, so reordering or inserting
			// children there makes these casts throw.
			this.background = (FairyGUI.GImage)this.GetChildAt(0);
			this.popbg = (FairyGUI.GImage)this.GetChildAt(1);
			this.title = (FairyGUI.GTextField)this.GetChildAt(2);
			this.contentLabel = (FairyGUI.GRichTextField)this.GetChildAt(3);
			this.confirmButton = (AlertConfirmButton)this.GetChildAt(4);
			this.buyPropsButton = (BuyPropButton)this.GetChildAt(5);
			this.closeButton = (FairyGUI.GButton)this.GetChildAt(6);
			this.mainGroup = (FairyGUI.GGroup)this.GetChildAt(7);
		}
	}
}

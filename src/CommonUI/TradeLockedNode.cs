/*
 * Typed wrapper for a CommonUI locked-feature panel with the shared ten-child layout, ending in an
 * OK ConfirmButton and a group. CreateInstance builds it, and ConstructFromXML binds children 0 to
 * 9 after the base has created them. Fields are null before that.
 */
namespace CommonUI
{
	public class TradeLockedNode : FairyGUI.GComponent
    {
		public FairyGUI.GImage background;
		public FairyGUI.GImage ContentBackground;
		public FairyGUI.GButton closeButton;
		public FairyGUI.GTextField titleLabel;
		public FairyGUI.GTextField contentLabel;
		public FairyGUI.GImage icon;
		public FairyGUI.GTextField iconLable;
		public FairyGUI.GTextField unlockInfo;
		public ConfirmButton okButton;
		public FairyGUI.GGroup mainGroup;

		public const string URL = "ui://qplaitbvlc6oa49";

		public TradeLockedNode()
		{
		}

		public static TradeLockedNode CreateInstance()
		{
			return (TradeLockedNode)FairyGUI.UIPackage.CreateObject("CommonUI", "TradeLockedNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Index order must match the editor layout, because each cast throws if a child of
			// another type sits at that position.
			this.background = (FairyGUI.GImage)this.GetChildAt(0);
			this.ContentBackground = (FairyGUI.GImage)this.GetChildAt(1);
			this.closeButton = (FairyGUI.GButton)this.GetChildAt(2);
			this.titleLabel = (FairyGUI.GTextField)this.GetChildAt(3);
			this.contentLabel = (FairyGUI.GTextField)this.GetChildAt(4);
			this.icon = (FairyGUI.GImage)this.GetChildAt(5);
			this.iconLable = (FairyGUI.GTextField)this.GetChildAt(6);
			this.unlockInfo = (FairyGUI.GTextField)this.GetChildAt(7);
			this.okButton = (ConfirmButton)this.GetChildAt(8);
			this.mainGroup = (FairyGUI.GGroup)this.GetChildAt(9);
		}
	}
}

/*
 * Typed wrapper for a CommonUI notice panel with a title, content, an icon with its own caption,
 * an unlock-info line, and close and OK buttons. CreateInstance builds it from the package.
 * ConstructFromXML binds indexes 0 to 9 in order once the base class has created the children.
 */
namespace CommonUI
{
	public class BattleLockedNode : FairyGUI.GComponent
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

		public const string URL = "ui://qplaitbvl1h1a47";

		public BattleLockedNode()
		{
		}

		public static BattleLockedNode CreateInstance()
		{
			return (BattleLockedNode)FairyGUI.UIPackage.CreateObject("CommonUI", "BattleLockedNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.background = (FairyGUI.GImage)this.GetChildAt(0);
			this.ContentBackground = (FairyGUI.GImage)this.GetChildAt(1);
			this.closeButton = (FairyGUI.GButton)this.GetChildAt(2);
			this.titleLabel = (FairyGUI.GTextField)this.GetChildAt(3);
			this.contentLabel = (FairyGUI.GTextField)this.GetChildAt(4);
			this.icon = (FairyGUI.GImage)this.GetChildAt(5);
			this.iconLable = (FairyGUI.GTextField)this.GetChildAt(6);
			this.unlockInfo = (FairyGUI.GTextField)this.GetChildAt(7);
			// The OK button is a ConfirmButton subclass, so the child at index 8 must be built as
			// that class, or this cast throws.
			this.okButton = (ConfirmButton)this.GetChildAt(8);
			this.mainGroup = (FairyGUI.GGroup)this.GetChildAt(9);
		}
	}
}

/*
 * Typed wrapper for a CommonUI locked-feature panel that has the same ten-child layout as the
 * battle, mates and trade variants. CreateInstance builds it from the package, and
 * ConstructFromXML binds indexes 0 to 9 after base construction.
 */
namespace CommonUI
{
	public class WeaponLockedNode : FairyGUI.GComponent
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

		public const string URL = "ui://qplaitbvlc6oa4b";

		public WeaponLockedNode()
		{
		}

		public static WeaponLockedNode CreateInstance()
		{
			return (WeaponLockedNode)FairyGUI.UIPackage.CreateObject("CommonUI", "WeaponLockedNode");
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
			// The OK button comes from the ConfirmButton class, so the child at index 8 must be
			// created as that class.
			this.okButton = (ConfirmButton)this.GetChildAt(8);
			this.mainGroup = (FairyGUI.GGroup)this.GetChildAt(9);
		}
	}
}

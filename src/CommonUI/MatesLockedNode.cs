/*
 * Typed wrapper for a CommonUI notice panel that has the same ten-child layout as the other locked
 * nodes: background, content background, close button, title, content, icon, icon caption, unlock
 * info, OK button and group. CreateInstance builds it, and ConstructFromXML binds indexes 0 to 9
 * after base construction.
 */
namespace CommonUI
{
	public class MatesLockedNode : FairyGUI.GComponent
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

		public const string URL = "ui://qplaitbvlc6oa4a";

		public MatesLockedNode()
		{
		}

		public static MatesLockedNode CreateInstance()
		{
			return (MatesLockedNode)FairyGUI.UIPackage.CreateObject("CommonUI", "MatesLockedNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// A child added or moved in the editor shifts these indexes, and the affected casts
			// then throw.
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

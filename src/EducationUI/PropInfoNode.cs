/*
 * EducationUI info panel that binds a background, a GGraph, a description text, an icon, a value
 * text and two groups at indexes 0 to 6. ConstructFromXML runs after base construction, and a
 * child of another type at any of these indexes makes its cast throw.
 */
namespace EducationUI
{
	public class PropInfoNode : FairyGUI.GComponent
    {
		public FairyGUI.GImage bg;
		public FairyGUI.GGraph titleTestNode;
		public FairyGUI.GTextField propDesc;
		public FairyGUI.GImage icon;
		public FairyGUI.GTextField valueLabel;
		public FairyGUI.GGroup cdGround;
		public FairyGUI.GGroup descGround;

		public const string URL = "ui://i5c3g3lskmqqadifi";

		public PropInfoNode()
		{
		}

		public static PropInfoNode CreateInstance()
		{
			return (PropInfoNode)FairyGUI.UIPackage.CreateObject("EducationUI", "PropInfoNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.bg = (FairyGUI.GImage)this.GetChildAt(0);
			this.titleTestNode = (FairyGUI.GGraph)this.GetChildAt(1);
			this.propDesc = (FairyGUI.GTextField)this.GetChildAt(2);
			this.icon = (FairyGUI.GImage)this.GetChildAt(3);
			this.valueLabel = (FairyGUI.GTextField)this.GetChildAt(4);
			this.cdGround = (FairyGUI.GGroup)this.GetChildAt(5);
			this.descGround = (FairyGUI.GGroup)this.GetChildAt(6);
		}
	}
}

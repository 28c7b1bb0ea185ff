/*
 * EducationUI item card with two controllers, one named for number state and one for durability
 * state, plus a background, a GLoader icon, a star component, a number text and a durability
 * label. ConstructFromXML binds controllers 0 and 1 and children 0 to 4 after the base class has
 * created them.
 */
namespace EducationUI
{
	public class WeaponInfoNode : FairyGUI.GComponent
    {
		public FairyGUI.Controller numStatus;
		public FairyGUI.Controller durabilityStatus;
		public FairyGUI.GImage background;
		public FairyGUI.GLoader iconSprite;
		public FairyGUI.GComponent starNode;
		public FairyGUI.GTextField number;
		public FairyGUI.GLabel durabilityNode;

		public const string URL = "ui://i5c3g3lslp6u3w";

		public WeaponInfoNode()
		{
		}

		public static WeaponInfoNode CreateInstance()
		{
			return (WeaponInfoNode)FairyGUI.UIPackage.CreateObject("EducationUI", "WeaponInfoNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.numStatus = this.GetControllerAt(0);
			this.durabilityStatus = this.GetControllerAt(1);
			this.background = (FairyGUI.GImage)this.GetChildAt(0);
			this.iconSprite = (FairyGUI.GLoader)this.GetChildAt(1);
			this.starNode = (FairyGUI.GComponent)this.GetChildAt(2);
			this.number = (FairyGUI.GTextField)this.GetChildAt(3);
			this.durabilityNode = (FairyGUI.GLabel)this.GetChildAt(4);
		}
	}
}

/*
 * Selectable label from EducationUI that binds its first controller as status and child 1 as a
 * nested WeaponInfoNode. Child 0 is left unbound.
 */
namespace EducationUI
{
	public class PropSelecteNode : FairyGUI.GLabel
    {
		public FairyGUI.Controller status;
		public WeaponInfoNode iconNode;

		public const string URL = "ui://i5c3g3lsi0ob8q";

		public PropSelecteNode()
		{
		}

		public static PropSelecteNode CreateInstance()
		{
			return (PropSelecteNode)FairyGUI.UIPackage.CreateObject("EducationUI", "PropSelecteNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.status = this.GetControllerAt(0);
			this.iconNode = (WeaponInfoNode)this.GetChildAt(1);
		}
	}
}

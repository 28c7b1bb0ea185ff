/*
 * Shop button from EducationUI whose ConstructFromXML binds only child 1, a GGraph, as
 * effectGraph. Child 0 is left unbound.
 */
namespace EducationUI
{
	public class PropsShopButton : FairyGUI.GButton
    {
		public FairyGUI.GGraph effectGraph;

		public const string URL = "ui://i5c3g3lsng5n5g";

		public PropsShopButton()
		{
		}

		public static PropsShopButton CreateInstance()
		{
			return (PropsShopButton)FairyGUI.UIPackage.CreateObject("EducationUI", "PropsShopButton");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.effectGraph = (FairyGUI.GGraph)this.GetChildAt(1);
		}
	}
}

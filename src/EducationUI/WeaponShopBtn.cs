/*
 * Shop button from EducationUI that exposes only its second child, a GGraph, as effectGraph. Child
 * 0 is left unbound.
 */
namespace EducationUI
{
	public class WeaponShopBtn : FairyGUI.GButton
    {
		public FairyGUI.GGraph effectGraph;

		public const string URL = "ui://i5c3g3lstqr094";

		public WeaponShopBtn()
		{
		}

		public static WeaponShopBtn CreateInstance()
		{
			return (WeaponShopBtn)FairyGUI.UIPackage.CreateObject("EducationUI", "WeaponShopBtn");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.effectGraph = (FairyGUI.GGraph)this.GetChildAt(1);
		}
	}
}

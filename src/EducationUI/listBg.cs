/*
 * EducationUI component whose single bound child, a GGraph at index 0, is exposed as background.
 */
namespace EducationUI
{
	public class listBg : FairyGUI.GComponent
    {
		public FairyGUI.GGraph background;

		public const string URL = "ui://i5c3g3lshpq8iaw";

		public listBg()
		{
		}

		public static listBg CreateInstance()
		{
			return (listBg)FairyGUI.UIPackage.CreateObject("EducationUI", "listBg");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.background = (FairyGUI.GGraph)this.GetChildAt(0);
		}
	}
}

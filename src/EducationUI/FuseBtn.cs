using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// A recipe's craft button with the time the making takes.
	/// </summary>
	public class FuseBtn : GButton
	{
		public const string URL = "ui://i5c3g3lsfubtn0";

		public GTextField timeLebel;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			timeLebel = (GTextField)GetChild("timeLebel");
		}
	}
}

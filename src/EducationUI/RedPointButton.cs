using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	/// <summary>
	/// A button with a red point: redpoint yes shows it.
	/// </summary>
	public class RedPointButton : GButton
	{
		public Controller redpoint;
		public const string URL = "ui://i5c3g3lsrdpbt0";

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			redpoint = GetControllerAt(0);
		}
	}
}

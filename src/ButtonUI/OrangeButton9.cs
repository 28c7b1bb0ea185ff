using FairyGUI;
using FairyGUI.Utils;

namespace ButtonUI
{
	/// <summary>
	/// An orange button with a red point (the foreman window's hire button).
	/// </summary>
	public class OrangeButton9 : GButton
	{
		public GImage redPoint;
		public const string URL = "ui://b7t0nu1iorbtn9";

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			redPoint = (GImage)GetChildAt(0);
		}
	}
}

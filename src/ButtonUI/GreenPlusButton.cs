using FairyGUI;
using FairyGUI.Utils;

namespace ButtonUI
{
	/// <summary>
	/// The green plus button of a resource counter, with a red point.
	/// </summary>
	public class GreenPlusButton : GButton
	{
		public GImage redPoint;
		public const string URL = "ui://b7t0nu1igrplbt";

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			redPoint = (GImage)GetChildAt(0);
		}
	}
}

using FairyGUI;
using FairyGUI.Utils;

namespace ButtonUI
{
	/// <summary>
	/// An orange price button: what it does (descLabel), the price's icon and count, status enough
	/// or lack.
	/// </summary>
	public class OrangeButton17 : GButton
	{
		public Controller status;
		public GTextField descLabel;
		public GLoader iconBg;
		public GTextField countLabel;
		public const string URL = "ui://b7t0nu1iorbt17";

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			status = GetControllerAt(0);
			descLabel = (GTextField)GetChildAt(0);
			iconBg = (GLoader)GetChildAt(1);
			countLabel = (GTextField)GetChildAt(2);
		}
	}
}

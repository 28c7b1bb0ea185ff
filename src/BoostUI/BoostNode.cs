using FairyGUI;
using FairyGUI.Utils;

namespace BoostUI
{
	/// <summary>
	/// The VIP boost offer: days left, dollars a day and the buy button with its price.
	/// </summary>
	public class BoostNode : GComponent
	{
		public GButton buyBtn;
		public GTextField remainDaysCount;
		public GTextField dollarInfoCount;
		public GTextField dollarCount;
		public const string URL = "ui://b0st5u1an0de";

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			buyBtn = (GButton)GetChild("buyBtn");
			remainDaysCount = (GTextField)GetChild("remainDaysCount");
			dollarInfoCount = (GTextField)GetChild("dollarInfoCount");
			dollarCount = (GTextField)GetChild("dollarCount");
		}
	}
}

using FairyGUI;
using FairyGUI.Utils;

namespace ButtonUI
{
	/// <summary>
	/// The drawn cowboy's free upgrade button: playerStatus noVip (watch an ad) or vip (skip it),
	/// with the VIP's skip count.
	/// </summary>
	public class OpenPackgeAdButton : GButton
	{
		public Controller playerStatus;
		public GTextField vipSkipDescLabel;
		public const string URL = "ui://b7t0nu1iopadbt";

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			playerStatus = GetControllerAt(0);
			vipSkipDescLabel = (GTextField)GetChildAt(1);
		}
	}
}

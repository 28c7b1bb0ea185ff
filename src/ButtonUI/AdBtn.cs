using FairyGUI;
using FairyGUI.Utils;

namespace ButtonUI
{
	/// <summary>
	/// The watch-an-ad button: status normal, loading (an ad is being fetched) or vip (the ad is
	/// skipped), with the VIP's skip count.
	/// </summary>
	public class AdBtn : GButton
	{
		public Controller status;
		public GTextField vipSkipDescLabel;
		public const string URL = "ui://b7t0nu1iadbtn";

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			status = GetControllerAt(0);
			vipSkipDescLabel = (GTextField)GetChildAt(0);
		}
	}
}

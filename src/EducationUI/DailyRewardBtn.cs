using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The main screen's daily reward button (the daily reward window is not in the slice). The
	/// guide points at guideTouch.
	/// </summary>
	public class DailyRewardBtn : GButton
	{
		public const string URL = "ui://i5c3g3lsdlyrw0";

		public GGraph guideTouch;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			guideTouch = (GGraph)GetChild("guideTouch");
		}
	}
}

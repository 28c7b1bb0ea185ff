using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The status bar's avatar with the level badge's background, where the experience flies.
	/// </summary>
	public class UserAvatarNode : GComponent
	{
		public const string URL = "ui://i5c3g3lsuavt0";

		public GImage lvBackground;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			lvBackground = (GImage)GetChild("lvBackground");
		}
	}
}

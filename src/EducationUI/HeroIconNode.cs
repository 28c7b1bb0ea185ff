using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	/// <summary>
	/// A foreman's head with its team badge: teamStatic yes shows the badge with the foreman's place
	/// in the team.
	/// </summary>
	public class HeroIconNode : GLabel
	{
		public Controller teamStatic;
		public GTextField teamLabel;
		public const string URL = "ui://i5c3g3lshricn0";

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			teamStatic = GetControllerAt(0);
			teamLabel = (GTextField)GetChildAt(1);
		}
	}
}

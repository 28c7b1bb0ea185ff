using FairyGUI;

namespace BattlePrepareUI
{
	/// <summary>
	/// The button to the league standings.
	/// </summary>
	public class LeagueButton : GButton
	{
		public const string URL = "ui://0zlwsukllgbtn1";

		public static LeagueButton CreateInstance()
		{
			return (LeagueButton)UIPackage.CreateObject("BattlePrepareUI", "LeagueButton");
		}
	}
}

/*
 * A button whose ConstructFromXML binds its first child, a loader, as the rank icon once the base
 * button is built.
 */
using FairyGUI;

namespace BattlePrepareUI
{
	/// <summary>
	/// The league rank icon as a button.
	/// </summary>
	public class LeagueRankButton : GButton
	{
		public GLoader rankIconNode;
		public const string URL = "ui://0zlwsukllrbtn1";

		public static LeagueRankButton CreateInstance()
		{
			return (LeagueRankButton)UIPackage.CreateObject("BattlePrepareUI", "LeagueRankButton");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			this.rankIconNode = (GLoader)this.GetChildAt(0);
		}
	}
}

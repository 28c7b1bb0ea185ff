using FairyGUI;

namespace BattlePrepareUI
{
	/// <summary>
	/// The arena's league panel: the rank button, the cup count and the season time.
	/// </summary>
	public class LeagueRankNode : GComponent
	{
		public LeagueRankButton leagueRankBtn;
		public GComponent cupNode;
		public TimeIconNode timeIconNode;
		public const string URL = "ui://0zlwsukllrnd1";

		public static LeagueRankNode CreateInstance()
		{
			return (LeagueRankNode)UIPackage.CreateObject("BattlePrepareUI", "LeagueRankNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			this.leagueRankBtn = (LeagueRankButton)this.GetChildAt(0);
			this.cupNode = (GComponent)this.GetChildAt(1);
			this.timeIconNode = (TimeIconNode)this.GetChildAt(2);
		}
	}
}

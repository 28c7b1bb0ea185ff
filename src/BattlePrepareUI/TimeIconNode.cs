/*
 * Binds its first child as the time text; LeagueRankNode holds one of these as its season clock.
 */
using FairyGUI;

namespace BattlePrepareUI
{
	/// <summary>
	/// A clock icon with the time left.
	/// </summary>
	public class TimeIconNode : GComponent
	{
		public GTextField timeLabel;
		public const string URL = "ui://0zlwsukltmicnd1";

		public static TimeIconNode CreateInstance()
		{
			return (TimeIconNode)UIPackage.CreateObject("BattlePrepareUI", "TimeIconNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			this.timeLabel = (GTextField)this.GetChildAt(0);
		}
	}
}

/*
 * A label whose first controller is cached as status after XML construction, so callers can switch
 * pages; CreateInstance builds it from the CommonUI package.
 */
using FairyGUI;

namespace CommonUI
{
	/// <summary>
	/// A league's icon, in colour or grey.
	/// </summary>
	public class LeagueIconNode : GLabel
	{
		public Controller status;
		public const string URL = "ui://qplaitbvlgicnd1";

		public static LeagueIconNode CreateInstance()
		{
			return (LeagueIconNode)UIPackage.CreateObject("CommonUI", "LeagueIconNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			this.status = this.GetControllerAt(0);
		}
	}
}

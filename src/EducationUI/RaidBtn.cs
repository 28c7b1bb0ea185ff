using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The side entry of the raids, whose red point shows while the raid count has refreshed; the
	/// raid's screen is not in the slice, so a click opens nothing.
	/// </summary>
	public class RaidBtn : GButton, IEntryButton
	{
		public const string URL = "ui://i5c3g3lso69ttadirp";

		public void Reload(EntryComboBox comboBox)
		{
			GetChild("redPoint").visible = comboBox.redPointFlags["raidEntry"] = DataHandler<RaidDataHandler>.Instance.CheckIsRefreshRaidCount();
		}
	}
}

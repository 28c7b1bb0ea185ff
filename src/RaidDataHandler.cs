using System.Collections.Generic;

/// <summary>
/// The player's raids, the "raid" table: {"main": {"refreshTime": when the raid count refills}}. So
/// far only what the main screen's side entries ask.
/// </summary>
public class RaidDataHandler : DataHandler<RaidDataHandler>
{
	protected override void OnInit()
	{
		_tableName = "raid";
	}

	/// <summary>
	/// The raid count has refilled.
	/// </summary>
	public bool CheckIsRefreshRaidCount()
	{
		Dictionary<string, object> main = _userData.dictionaryValue("main");
		return main != null && main.intValue("refreshTime") <= NTPManger.Instance.time;
	}
}

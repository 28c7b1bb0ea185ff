using System.Collections.Generic;

/// <summary>
/// The battle being prepared: its mode, and the team each mode uses, held in the "battlePrepare"
/// table as {"main": {modeType: {"foreman": [foreman records]}}}. Written so far for the league
/// rows' own team.
/// </summary>
public class BattlePrepareDataHandler : DataHandler<BattlePrepareDataHandler>
{
	/// <summary>
	/// The mode the arena was opened for.
	/// </summary>
	public string BattleModeType { get; set; }

	protected override void OnInit()
	{
		_tableName = "battlePrepare";
	}

	/// <summary>
	/// The foremen of the team in use for the mode; empty when the mode has no team.
	/// </summary>
	public List<Dictionary<string, object>> GetCurrentForemanToUsingTeam(string modeType)
	{
		var foremans = new List<Dictionary<string, object>>();
		List<object> team = _userData.dictionaryValue("main").dictionaryValue(modeType).listValue("foreman");
		if (team != null)
		{
			foreach (object foreman in team)
				foremans.Add(foreman.toDictionary());
		}
		return foremans;
	}
}

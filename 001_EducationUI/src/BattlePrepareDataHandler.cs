using System.Collections.Generic;

/// <summary>
/// The battle being prepared and what the player takes into each battle mode, the "battlePrepare"
/// table: {"main": {modeType: {"foreman": [foreman records], "props": [prop instance id, ...]}}}.
/// What each mode takes is set in battlePrepare.json: {"config": {modeType: {"teamCount", "propCount"}}}.
/// </summary>
public class BattlePrepareDataHandler : DataHandler<BattlePrepareDataHandler>
{
	/// <summary>
	/// The mode the arena was opened for.
	/// </summary>
	public string BattleModeType { get; set; }

	protected override void OnInit()
	{
		_configRelativeURL = "battlePrepare.json";
		_tableName = "battlePrepare";
	}

	/// <summary>
	/// How many foremen the mode's team takes.
	/// </summary>
	public int GetBattleTeamCount(string modeType)
	{
		return _config.dictionaryValue("config").dictionaryValue(modeType).intValue("teamCount");
	}

	/// <summary>
	/// True when the mode's team is short of foremen.
	/// </summary>
	public bool CheckTeamCount(string modeType)
	{
		return GetCurrentForemanToUsingTeam(modeType).Count < GetBattleTeamCount(modeType);
	}

	/// <summary>
	/// The foremen of the mode's team that carry no weapon.
	/// </summary>
	public List<Dictionary<string, object>> GetNotEquipWeaponForeman(string modeType)
	{
		return GetCurrentForemanToUsingTeam(modeType).FindAll(x => x.intValue("weapon") == 0);
	}

	/// <summary>
	/// True when the mode still has room for props.
	/// </summary>
	public bool CheckPropCount(string modeType)
	{
		List<object> props = _userData.dictionaryValue("main").dictionaryValue(modeType).listValue("props", new List<object>());
		return props.Count < _config.dictionaryValue("config").dictionaryValue(modeType).intValue("propCount");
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

	/// <summary>
	/// Every battle mode of the table takes each prop the player holds that it has not equipped yet.
	/// </summary>
	public void EquipPropInAllModeType()
	{
		Dictionary<string, object> modes = _userData == null ? null : _userData.dictionaryValue("main");
		if (modes == null)
			return;
		PropInstanceData[] held = DataHandler<PropDataHandler>.Instance.GetInstanceDatas(x => true);
		foreach (KeyValuePair<string, object> kvp in modes)
		{
			Dictionary<string, object> mode = kvp.Value.toDictionary();
			List<object> props = mode.listValue("props", new List<object>());
			foreach (PropInstanceData prop in held)
			{
				if (!props.Exists(x => x.toInt() == prop.id))
					props.Add((long)prop.id);
			}
			mode["props"] = props;
		}
		SaveUserData();
	}
}

using System.Collections.Generic;

/// <summary>
/// The battle being prepared and what the player takes into each battle mode, the "battlePrepare"
/// table: {"main": {modeType: {"foreman": [foreman records], "props": [prop instance id, ...]}}}.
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

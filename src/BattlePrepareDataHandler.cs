using System;
using System.Collections.Generic;
using GameLib.NotificationCenter;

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
	/// The prop instance ids that the mode takes into battle, in the order they were taken.
	/// </summary>
	public List<int> GetCurrentPropInstanceIds(string modeType)
	{
		var ids = new List<int>();
		List<object> props = _userData.dictionaryValue("main").dictionaryValue(modeType).listValue("props");
		if (props != null)
		{
			foreach (object id in props)
				ids.Add(id.toInt());
		}
		return ids;
	}

	public bool CheckContainsProp(int propInstanceId, string modeType)
	{
		return GetCurrentPropInstanceIds(modeType).Contains(propInstanceId);
	}

	/// <summary>
	/// The mode takes the prop into battle. It takes one prop of a kind: a prop whose kind it
	/// takes already is refused (false).
	/// </summary>
	public bool AddProp(int propInstanceId, string modeType, bool saveData)
	{
		PropInstanceData prop = DataHandler<PropDataHandler>.Instance.GetCacheData(propInstanceId);
		foreach (int id in GetCurrentPropInstanceIds(modeType))
		{
			PropInstanceData carried = DataHandler<PropDataHandler>.Instance.GetCacheData(id);
			if (carried != null && carried.configId == prop.configId)
				return false;
		}
		GetModeProps(modeType).Add((long)propInstanceId);
		if (saveData)
			SaveUserData();
		NotificationCenter.Default.Post("BattlePrepareAddPropNotification", null, propInstanceId);
		return true;
	}

	public void RemoveProp(int propInstanceId, string modeType, bool saveData)
	{
		GetModeProps(modeType).RemoveAll(x => x.toInt() == propInstanceId);
		if (saveData)
			SaveUserData();
		NotificationCenter.Default.Post("BattlePrepareRemovePropNotification", null, propInstanceId);
	}

	/// <summary>
	/// The mode's list of props in the table, made where the table has none yet.
	/// </summary>
	private List<object> GetModeProps(string modeType)
	{
		if (_userData == null)
			_userData = new Dictionary<string, object>();
		Dictionary<string, object> main = _userData.dictionaryValue("main");
		if (main == null)
			_userData["main"] = main = new Dictionary<string, object>();
		Dictionary<string, object> mode = main.dictionaryValue(modeType);
		if (mode == null)
			main[modeType] = mode = new Dictionary<string, object>();
		List<object> props = mode.listValue("props");
		if (props == null)
			mode["props"] = props = new List<object>();
		return props;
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
	/// Every battle mode of the table takes the props the player holds that it has room for and
	/// whose kind it does not take yet.
	/// </summary>
	public void EquipPropInAllModeType()
	{
		Dictionary<string, object> modes = _userData == null ? null : _userData.dictionaryValue("main");
		if (modes == null)
			return;
		PropInstanceData[] held = DataHandler<PropDataHandler>.Instance.GetInstanceDatas(x => true);
		foreach (string modeType in new List<string>(modes.Keys))
		{
			foreach (PropInstanceData prop in held)
			{
				if (CheckPropCount(modeType) && !CheckContainsProp(prop.id, modeType))
					AddProp(prop.id, modeType, false);
			}
		}
		SaveUserData();
	}

	/// <summary>
	/// For each kind of equipment, a piece held better than the foreman's own: isChange when no
	/// foreman wears it, isInPrepare when a foreman outside the team does.
	/// </summary>
	public void CheckForemanHighEquipment(List<int> battlePrepareIds, int foremanId, ref bool isChange, ref bool isInPrepare)
	{
		ForemanData foreman = DataHandler<ForemanDataHandler>.Instance.GetCacheData(foremanId);
		CheckHighEquipment(DataHandler<WeaponDataHandler>.Instance, x => x.WeaponInstanceId, foreman, battlePrepareIds, ref isChange, ref isInPrepare);
		CheckHighEquipment(DataHandler<ArmorDataHandler>.Instance, x => x.ArmorInstanceId, foreman, battlePrepareIds, ref isChange, ref isInPrepare);
	}

	private static void CheckHighEquipment<T>(EquipmentDataHandler<T> handler, Func<ForemanData, int> worn, ForemanData foreman, List<int> battlePrepareIds, ref bool isChange, ref bool isInPrepare) where T : EquipmentDataHandler<T>, new()
	{
		foreach (int instanceId in handler.GetBetterInstanceIds(worn(foreman)))
		{
			List<ForemanData> wearers = DataHandler<ForemanDataHandler>.Instance.GetForemanList(x => worn(x) == instanceId);
			if (wearers.Count == 0)
				isChange = true;
			else if (!battlePrepareIds.Contains(wearers[0].Id))
				isInPrepare = true;
		}
	}
}

using System;
using System.Collections.Generic;
using GameLib.NotificationCenter;

/// <summary>
/// The player's foremen, the "foreman" table: {"main": {id: ForemanData record}}; the kinds'
/// configs, foreman.json: {"config": {configId: ForemanConfig}}. ForemanDataReloadList is posted
/// when the table changes.
/// </summary>
public class ForemanDataHandler : DataHandler<ForemanDataHandler>
{
	public const string DataReloadList = "ForemanDataReloadList";

	private readonly Dictionary<int, ForemanData> _foremanDatas = new Dictionary<int, ForemanData>();

	protected override void OnInit()
	{
		_configRelativeURL = "foreman.json";
		_tableName = "foreman";
	}

	public Dictionary<string, object> GetConfigData(int configId)
	{
		return _config.dictionaryValue("config").dictionaryValue(configId.toString());
	}

	/// <summary>
	/// A foreman that the table no longer holds is dropped; the others take their record's changes.
	/// </summary>
	protected override void OnLoadUserData()
	{
		Dictionary<string, object> main = _userData.dictionaryValue("main") ?? new Dictionary<string, object>();
		foreach (int foremanId in new List<int>(_foremanDatas.Keys))
		{
			if (!main.ContainsKey(foremanId.toString()))
				_foremanDatas.Remove(foremanId);
		}
		foreach (KeyValuePair<string, object> kvp in main)
		{
			ForemanData data = GetCacheData(kvp.Key.toInt());
			if (data == null)
			{
				data = new ForemanData();
				_foremanDatas[kvp.Key.toInt()] = data;
			}
			data.ReloadData(kvp.Value.toDictionary());
		}
		NotificationCenter.Default.Post(DataReloadList);
	}

	public ForemanData GetCacheData(int foremanId)
	{
		return _foremanDatas.objectValue(foremanId);
	}

	/// <summary>
	/// The foreman working on that manto; null when none is.
	/// </summary>
	public ForemanData GetForemanByMantoId(int mantoId)
	{
		foreach (ForemanData data in _foremanDatas.Values)
		{
			if (data.MantoId == mantoId)
				return data;
		}
		return null;
	}

	/// <summary>
	/// The foremen working on no manto.
	/// </summary>
	public List<ForemanData> GetFreeForemans()
	{
		return GetForemanList(x => x.MantoId == 0);
	}

	/// <summary>
	/// The foremen that match.
	/// </summary>
	public List<ForemanData> GetForemanList(Predicate<ForemanData> match)
	{
		return new List<ForemanData>(_foremanDatas.Values).FindAll(match);
	}

	/// <summary>
	/// The team's foremen in the team's order, then the others, the higher grade and then the
	/// higher level first.
	/// </summary>
	public List<ForemanData> GetBattleTypeSortForemans(List<int> battlePrepareIds)
	{
		List<ForemanData> others = GetForemanList(x => !battlePrepareIds.Contains(x.Id));
		others.Sort((x, y) => x.Grade != y.Grade ? y.Grade.CompareTo(x.Grade) : y.Level.CompareTo(x.Level));
		List<ForemanData> sorted = battlePrepareIds.ConvertAll(GetCacheData).FindAll(x => x != null);
		sorted.AddRange(others);
		return sorted;
	}

	/// <summary>
	/// The foreman can level up: its level has a step up (the last has none), whose cost the player
	/// holds.
	/// </summary>
	public bool CheckInBattleCanUpgradeId(int foremanId)
	{
		ForemanData data = GetCacheData(foremanId);
		int costId = data.ConfigData.GetLevelCostId(data.Level);
		return costId != 0 && ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(costId) == ServerErrorCode.NO_ERROR;
	}

	/// <summary>
	/// What the foreman's step up eats, its level's cost as {key: count}, while the player holds it;
	/// null when it can't level up.
	/// </summary>
	public Dictionary<string, int> getCanUpgradeLevelEatFoodDict(int foremanId)
	{
		if (!CheckInBattleCanUpgradeId(foremanId))
			return null;
		ForemanData data = GetCacheData(foremanId);
		Dictionary<string, int> dict = new Dictionary<string, int>();
		foreach (ObjectKeyCount keyCount in ConfigHandler<CostDataHandler>.Instance.GetCostList(data.ConfigData.GetLevelCostId(data.Level)))
			dict[keyCount.Key] = (int)keyCount.Count;
		return dict;
	}

	/// <summary>
	/// A foreman working on a manto that can level up; null when none can.
	/// </summary>
	public ForemanData getInMantoCanUpgradeForeman()
	{
		return GetForemanList(x => x.MantoId != 0).Find(x => CheckInBattleCanUpgradeId(x.Id));
	}

	/// <summary>
	/// A foreman working on a manto whose skill cools down; null when none is.
	/// </summary>
	public ForemanData GetCooldownForemanInManto()
	{
		return GetForemanList(x => x.MantoId != 0).Find(x => x.IsCooldown);
	}
}

using System.Collections.Generic;

/// <summary>
/// The reward table (reward.json): each reward id holds a list of {key, count}.
/// </summary>
public class RewardDataHandler : ConfigHandler<RewardDataHandler>
{
	private readonly Dictionary<int, CostData> _rewardDatas = new Dictionary<int, CostData>();

	protected override void OnInit()
	{
		_configRelativeURL = "reward.json";
	}

	protected override void OnLoadConfig()
	{
		_rewardDatas.Clear();
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config"))
		{
			CostData data = new CostData();
			data.ReloadConfig(kvp.Value.toDictionary());
			_rewardDatas[kvp.Key.toInt()] = data;
		}
	}

	/// <summary>
	/// The reward's raw list of {key, count} records; null for an unknown id.
	/// </summary>
	public List<object> GetRewardConfig(int rewardId)
	{
		return _config.dictionaryValue("config").dictionaryValue(rewardId.toString()).listValue("list");
	}

	/// <summary>
	/// The reward's amounts as held by the table; null for an unknown id.
	/// </summary>
	public List<ObjectKeyCount> GetRewardData(int rewardId)
	{
		CostData data = _rewardDatas.objectValue(rewardId);
		return data == null ? null : data.List;
	}

	/// <summary>
	/// A new list of the reward's amounts, empty for an unknown id.
	/// </summary>
	public List<ObjectKeyCount> GetRewardList(int rewardId)
	{
		List<ObjectKeyCount> list = new List<ObjectKeyCount>();
		List<ObjectKeyCount> rewards = GetRewardData(rewardId);
		if (rewards != null)
			rewards.ForEach(x => list.Add(new ObjectKeyCount(x.Key, x.Count)));
		return list;
	}

	public ObjectKeyCount GetFirstReward(int rewardId)
	{
		return ListConvert.objectValue(GetRewardData(rewardId), 0);
	}
}

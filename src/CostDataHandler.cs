using System.Collections.Generic;

/// <summary>
/// The cost table (cost.json): each cost id holds a list of {key, count}.
/// </summary>
public class CostDataHandler : ConfigHandler<CostDataHandler>
{
	private readonly Dictionary<int, CostData> _costDatas = new Dictionary<int, CostData>();

	protected override void OnInit()
	{
		_configRelativeURL = "cost.json";
	}

	protected override void OnLoadConfig()
	{
		_costDatas.Clear();
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config"))
		{
			CostData data = new CostData();
			data.ReloadConfig(kvp.Value.toDictionary());
			_costDatas[kvp.Key.toInt()] = data;
		}
	}

	/// <summary>
	/// The cost's raw list of {key, count} records; null for an unknown id.
	/// </summary>
	public List<object> GetCostConfig(int costId)
	{
		return _config.dictionaryValue("config").dictionaryValue(costId.toString()).listValue("list");
	}

	/// <summary>
	/// The cost's amounts as its config holds them now (the battle shop writes its price into the
	/// config's first entry); null for an unknown id.
	/// </summary>
	public List<ObjectKeyCount> GetCostList(int costId)
	{
		List<object> list = GetCostConfig(costId);
		return list == null ? null : list.ConvertAll(x => new ObjectKeyCount(x.toDictionary()));
	}

	public ObjectKeyCount GetFirstCost(int costId)
	{
		CostData data = _costDatas.objectValue(costId);
		return data == null ? null : data.FirstCost;
	}
}

using System.Collections.Generic;

/// <summary>
/// The armors sold in the battle shop (armor.json): {"config": {id: {id, costId, grade, durability}}}.
/// </summary>
public class ArmorDataHandler : DataHandler<ArmorDataHandler>
{
	private readonly Dictionary<int, ArmorData> _armorDatas = new Dictionary<int, ArmorData>();

	protected override void OnInit()
	{
		_configRelativeURL = "armor.json";
	}

	protected override void OnLoadConfig()
	{
		_armorDatas.Clear();
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config"))
		{
			ArmorData data = new ArmorData();
			data.ReloadConfig(kvp.Value.toDictionary());
			_armorDatas[kvp.Key.toInt()] = data;
		}
	}

	public ArmorData GetConfigData(int id)
	{
		ArmorData data;
		_armorDatas.TryGetValue(id, out data);
		return data;
	}

	public List<ArmorData> GetConfigDatasList()
	{
		return _armorDatas.getValuesList();
	}
}

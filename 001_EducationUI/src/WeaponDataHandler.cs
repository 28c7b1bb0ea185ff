using System.Collections.Generic;

/// <summary>
/// The weapons sold in the battle shop (weapon.json): {"config": {id: {id, costId, grade, durability}}}.
/// </summary>
public class WeaponDataHandler : DataHandler<WeaponDataHandler>
{
	private readonly Dictionary<int, WeaponData> _weaponDatas = new Dictionary<int, WeaponData>();

	protected override void OnInit()
	{
		_configRelativeURL = "weapon.json";
	}

	protected override void OnLoadConfig()
	{
		_weaponDatas.Clear();
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config"))
		{
			WeaponData data = new WeaponData();
			data.ReloadConfig(kvp.Value.toDictionary());
			_weaponDatas[kvp.Key.toInt()] = data;
		}
	}

	public WeaponData GetConfigData(int id)
	{
		WeaponData data;
		_weaponDatas.TryGetValue(id, out data);
		return data;
	}

	public List<WeaponData> GetConfigDatasList()
	{
		return _weaponDatas.getValuesList();
	}
}

using System.Collections.Generic;

/// <summary>
/// The abilities that items and foremen give (ability.json): {"config": {id: {id, name, desc,
/// trigger, effect, effectTime, cooldown, param}}}.
/// </summary>
public class AbilityDataHandler : ConfigHandler<AbilityDataHandler>
{
	private readonly Dictionary<int, AbilityData> _abilityDatas = new Dictionary<int, AbilityData>();

	protected override void OnInit()
	{
		_configRelativeURL = "ability.json";
	}

	protected override void OnLoadConfig()
	{
		_abilityDatas.Clear();
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config"))
		{
			AbilityData data = new AbilityData();
			data.ReloadConfig(kvp.Value.toDictionary());
			_abilityDatas[kvp.Key.toInt()] = data;
		}
	}

	public AbilityData GetCacheData(int abilityId)
	{
		return _abilityDatas.objectValue(abilityId);
	}
}

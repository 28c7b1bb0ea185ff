/*
 * Loads foremanEnemyPool.json through the ConfigHandler base and returns its "config" entry as a
 * dictionary, passing null as the fallback.
 */
using System.Collections.Generic;
using UnityEngine;

public sealed class ForemanEnemyPoolDataHandler : ConfigHandler<ForemanEnemyPoolDataHandler>
{
	protected override void OnInit()
	{
		_configRelativeURL = "foremanEnemyPool.json";
	}

	protected override void OnLoadConfig(TextAsset textAsset)
	{
		base.OnLoadConfig(textAsset);
	}

	public Dictionary<string, object> GetPoolConfig()
	{
		return DictionaryConvert.dictionaryValue<string, object>(_config, "config", null);
	}
}

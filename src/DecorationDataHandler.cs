using System.Collections.Generic;

/// <summary>
/// The decorations (decoration.json): {"config": {id: DecorationConfig}}; and the player's
/// "decoration" table: {"main": {id: {id, configId}}}, the decorations the player owns. So far only
/// what a manto that shows its decoration asks.
/// </summary>
public class DecorationDataHandler : DataHandler<DecorationDataHandler>
{
	private readonly Dictionary<int, DecorationConfig> _decorationConfigs = new Dictionary<int, DecorationConfig>();

	private readonly Dictionary<int, DecorationData> _decorationDatas = new Dictionary<int, DecorationData>();

	protected override void OnInit()
	{
		_configRelativeURL = "decoration.json";
		_tableName = "decoration";
	}

	protected override void OnLoadConfig()
	{
		_decorationConfigs.Clear();
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config"))
		{
			DecorationConfig config = new DecorationConfig();
			config.ReloadConfig(kvp.Value.toDictionary());
			_decorationConfigs[kvp.Key.toInt()] = config;
		}
	}

	protected override void OnLoadUserData()
	{
		_decorationDatas.Clear();
		foreach (KeyValuePair<string, object> kvp in _userData.dictionaryValue("main") ?? new Dictionary<string, object>())
		{
			DecorationData data = new DecorationData();
			data.ReloadData(kvp.Value.toDictionary());
			_decorationDatas[kvp.Key.toInt()] = data;
		}
	}

	/// <summary>
	/// The player's decoration of that id; null when the player has none.
	/// </summary>
	public DecorationData GetCacheData(int decorationId)
	{
		return _decorationDatas.objectValue(decorationId);
	}

	public DecorationConfig GetConfigData(int configId)
	{
		return _decorationConfigs.objectValue(configId);
	}
}

using System.Collections.Generic;
using GameLib.NotificationCenter;

/// <summary>
/// The ores (ore.json): {"config": {id: OreConfig}}; and the player's ores, the "ore" table: {"main":
/// {id: {id, count}}}. An OreData is kept across reloads, so its shown count can follow the real one
/// step by step. Each reload of the table is posted with OreDataReload.
/// </summary>
public class OreDataHandler : DataHandler<OreDataHandler>
{
	public ExtendDictionary<int, OreData> Ores { get; private set; }

	private readonly Dictionary<int, OreConfig> _oreConfigs = new Dictionary<int, OreConfig>();

	protected override void OnInit()
	{
		Ores = new ExtendDictionary<int, OreData>();
		_configRelativeURL = "ore.json";
		_tableName = "ore";
	}

	protected override void OnLoadConfig()
	{
		_oreConfigs.Clear();
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config"))
		{
			OreConfig config = new OreConfig();
			config.ReloadConfig(kvp.Value.toDictionary());
			_oreConfigs[kvp.Key.toInt()] = config;
		}
	}

	public OreConfig GetConfigData(int oreId)
	{
		return _oreConfigs.objectValue(oreId);
	}

	protected override void OnLoadUserData()
	{
		foreach (KeyValuePair<string, object> kvp in _userData.dictionaryValue("main") ?? new Dictionary<string, object>())
		{
			OreData data = GetCacheData(kvp.Key.toInt());
			if (data == null)
			{
				data = new OreData();
				Ores[kvp.Key.toInt()] = data;
			}
			data.ReloadData(kvp.Value.toDictionary());
		}
		NotificationCenter.Default.Post("OreDataReload");
	}

	public OreData GetCacheData(int oreId)
	{
		return Ores.objectValue(oreId);
	}

	/// <summary>
	/// All the ores' shown counts together.
	/// </summary>
	public long GetDisplayTotalCount()
	{
		long total = 0;
		foreach (OreData data in Ores.Values)
			total += data.count;
		return total;
	}
}

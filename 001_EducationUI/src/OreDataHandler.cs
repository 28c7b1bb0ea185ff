using System.Collections.Generic;

/// <summary>
/// The player's ores, the "ore" table: {"main": {id: {id, count}}}. An OreData is kept across
/// reloads, so its shown count can follow the real one step by step.
/// </summary>
public class OreDataHandler : DataHandler<OreDataHandler>
{
	public ExtendDictionary<int, OreData> Ores { get; private set; }

	protected override void OnInit()
	{
		Ores = new ExtendDictionary<int, OreData>();
		_tableName = "ore";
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
	}

	public OreData GetCacheData(int oreId)
	{
		return Ores.objectValue(oreId);
	}
}

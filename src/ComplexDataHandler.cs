/*
 * Loads the complex recipes from the config into a map keyed by id, and keeps the player's complex
 * counts from the table's main records. A config reload clears the map and rebuilds the recipes. A
 * user-data load reuses existing ComplexData objects and updates them in place, so entries missing
 * from a newer table keep their old counts.
 */
using System.Collections.Generic;

/// <summary>
/// The complexes' recipes (complex.json): {"config": {id: ComplexConfig}}; and the player's
/// complexes, the "complex" table: {"main": {id: {id, count}}}.
/// </summary>
public class ComplexDataHandler : DataHandler<ComplexDataHandler>
{
	public ExtendDictionary<int, ComplexData> Complexs { get; private set; }

	private readonly Dictionary<int, ComplexConfig> _complexConfigs = new Dictionary<int, ComplexConfig>();

	protected override void OnInit()
	{
		Complexs = new ExtendDictionary<int, ComplexData>();
		_configRelativeURL = "complex.json";
		_tableName = "complex";
	}

	protected override void OnLoadConfig()
	{
		_complexConfigs.Clear();
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config"))
		{
			ComplexConfig config = new ComplexConfig();
			config.ReloadConfig(kvp.Value.toDictionary());
			// The map is keyed by each record's own id, not by its JSON key, so if two records
			// share an id, the later one wins.
			_complexConfigs[config.Id] = config;
		}
	}

	/// <summary>
	/// The recipes, by id.
	/// </summary>
	public List<ComplexConfig> GetConfigDatasList()
	{
		List<ComplexConfig> list = new List<ComplexConfig>(_complexConfigs.Values);
		// The sort gives callers a stable id order, which the dictionary's value order does not
		// promise.
		list.Sort((a, b) => a.Id.CompareTo(b.Id));
		return list;
	}

	public ComplexConfig GetConfigData(int complexId)
	{
		return _complexConfigs.objectValue(complexId);
	}

	protected override void OnLoadUserData()
	{
		foreach (KeyValuePair<string, object> kvp in _userData.dictionaryValue("main") ?? new Dictionary<string, object>())
		{
			ComplexData data = Complexs.objectValue(kvp.Key.toInt());
			if (data == null)
			{
				data = new ComplexData();
				// A new entry is stored before ReloadData, and ReloadData falls back to the
				// current values for absent fields, so a record with no id keeps id 0.
				Complexs[kvp.Key.toInt()] = data;
			}
			data.ReloadData(kvp.Value.toDictionary());
		}
	}
}

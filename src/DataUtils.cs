/*
 * Parses the config folder's JSON table of a name on first request and caches it per name; later
 * calls return that same dictionary without reading the file again.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's data tables, read by name from StreamingAssets/config/&lt;name&gt;.json.
/// </summary>
public class DataUtils : SingletonData<DataUtils>
{
	private readonly Dictionary<string, Dictionary<string, object>> _tables = new Dictionary<string, Dictionary<string, object>>();

	public Dictionary<string, object> getDictionaryData(string name)
	{
		Dictionary<string, object> table;
		if (!_tables.TryGetValue(name, out table))
		{
			TextAsset textAsset = SingletonData<FileUtils>.Instance.LoadFromFile<TextAsset>("config/" + name + ".json");
			table = textAsset == null ? null : JsonParse.DeserializeObject<Dictionary<string, object>>(textAsset.text);
			// A missing file caches null as well, so that name is never looked up again.
			_tables[name] = table;
		}
		return table;
	}
}

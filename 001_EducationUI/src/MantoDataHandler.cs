using System.Collections.Generic;

/// <summary>
/// The mantos (manto.json): {"collectInterval": seconds between the mantos' collects, "config": {id:
/// MantoConfig}}; and the player's "manto" table: {"main": {id: {id, status}}}. One MantoData is
/// kept for every configured manto.
/// </summary>
public class MantoDataHandler : DataHandler<MantoDataHandler>
{
	private readonly Dictionary<int, MantoData> _mantoDatas = new Dictionary<int, MantoData>();

	public static float CollectInterval
	{
		get { return Instance._config.floatValue("collectInterval"); }
	}

	/// <summary>
	/// The activated manto of the highest id (mantos are activated one after another); null when
	/// none is.
	/// </summary>
	public MantoData LastActivateMantoData
	{
		get
		{
			MantoData last = null;
			foreach (MantoData data in _mantoDatas.Values)
			{
				if (data.Status == MantoStatus.Activate && (last == null || data.config.Id > last.config.Id))
					last = data;
			}
			return last;
		}
	}

	protected override void OnInit()
	{
		_configRelativeURL = "manto.json";
		_tableName = "manto";
	}

	protected override void OnLoadConfig()
	{
		_mantoDatas.Clear();
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config"))
		{
			MantoData data = new MantoData();
			data.ReloadConfig(kvp.Value.toDictionary());
			_mantoDatas[kvp.Key.toInt()] = data;
		}
	}

	protected override void OnLoadUserData()
	{
		foreach (KeyValuePair<string, object> kvp in _userData.dictionaryValue("main") ?? new Dictionary<string, object>())
		{
			MantoData data = GetCacheData(kvp.Key.toInt());
			if (data != null)
				data.ReloadData(kvp.Value.toDictionary());
		}
	}

	/// <summary>
	/// The manto's data; null for an id not configured.
	/// </summary>
	public MantoData GetCacheData(int mantoId)
	{
		return _mantoDatas.objectValue(mantoId);
	}
}

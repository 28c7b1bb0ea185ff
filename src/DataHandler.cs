using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// A config handler that also holds the player's table _tableName: records under "main", kept in
/// memory, in PlayerPrefs or in a file of the device's data folder as _dataSaveType says. The table
/// is loaded from where it was saved once the handler is made; the server's data arrives through
/// ModuleManager.SetObjects: a table the handler doesn't hold yet replaces it (SetSyncData), later
/// changes are merged in (SetCacheData).
/// </summary>
public class DataHandler<T> : ConfigHandler<T>, IDataHandler where T : DataHandler<T>, new()
{
	protected Dictionary<string, object> _userData;

	protected string _tableName;

	/// <summary>
	/// The table stays on the device when the player's data is dropped (DropDB).
	/// </summary>
	protected bool _persistentSaved;

	protected DataSaveType _dataSaveType = DataSaveType.DB;

	public override void LoadConfig()
	{
		if (configLoaded)
			return;
		base.LoadConfig();
		if (!string.IsNullOrEmpty(_tableName))
			ModuleManager.RegisterTable(_tableName, SetTable);
	}

	/// <summary>
	/// The saved table is loaded once the handler is Instance, as its records may ask for it.
	/// </summary>
	protected override void OnCreated()
	{
		base.OnCreated();
		LoadUserData();
	}

	/// <summary>
	/// Takes the saved table, if there is one, and builds the handler's records from it.
	/// </summary>
	public void LoadUserData()
	{
		string saved = null;
		if (!string.IsNullOrEmpty(_tableName))
		{
			if (_dataSaveType == DataSaveType.PlayerPref)
				saved = PlayerPrefs.GetString(_tableName, null);
			else if (_dataSaveType == DataSaveType.DB && File.Exists(SavePath()))
				saved = File.ReadAllText(SavePath());
		}
		if (!string.IsNullOrEmpty(saved))
		{
			_userData = JsonParse.DeserializeObject<Dictionary<string, object>>(saved);
			OnLoadUserData();
		}
	}

	public void ReloadUserData()
	{
		LoadUserData();
	}

	protected virtual void OnLoadUserData()
	{
	}

	public void SaveUserData()
	{
		if (string.IsNullOrEmpty(_tableName) || _userData == null)
			return;
		if (_dataSaveType == DataSaveType.PlayerPref)
		{
			PlayerPrefs.SetString(_tableName, JsonParse.SerializeObject(_userData));
		}
		else if (_dataSaveType == DataSaveType.DB)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(SavePath()));
			File.WriteAllText(SavePath(), JsonParse.SerializeObject(_userData));
		}
	}

	public virtual void CleanCacheData()
	{
	}

	/// <summary>
	/// Merges the changed records into the table and rebuilds the handler's records.
	/// </summary>
	public virtual void SetCacheData(object userData, bool saveData = true)
	{
		Dictionary<string, object> changes = userData.toDictionary();
		if (changes.isEmpty())
			return;
		if (_userData == null)
			_userData = new Dictionary<string, object>();
		foreach (KeyValuePair<string, object> kvp in changes)
		{
			Dictionary<string, object> records = _userData.dictionaryValue(kvp.Key);
			if (records != null && kvp.Value is Dictionary<string, object>)
				records.addEntriesFromDictionary(kvp.Value.toDictionary());
			else
				_userData[kvp.Key] = kvp.Value;
		}
		OnLoadUserData();
		if (saveData)
			SaveUserData();
	}

	public virtual void SetCacheData(object userData)
	{
		SetCacheData(userData, true);
	}

	/// <summary>
	/// The whole table from the server replaces the one held.
	/// </summary>
	public void SetSyncData(object userData)
	{
		_userData = userData.toDictionary() ?? new Dictionary<string, object>();
		OnLoadUserData();
		SaveUserData();
	}

	public void SetRedisData(object data)
	{
		SetSyncData(data);
	}

	/// <summary>
	/// Forgets the table and its saved copy, unless it is kept on the device.
	/// </summary>
	public void DropDB()
	{
		if (_persistentSaved || string.IsNullOrEmpty(_tableName))
			return;
		_userData = null;
		if (_dataSaveType == DataSaveType.PlayerPref)
			PlayerPrefs.DeleteKey(_tableName);
		else if (File.Exists(SavePath()))
			File.Delete(SavePath());
	}

	private void SetTable(object table)
	{
		if (_userData == null)
			SetSyncData(table);
		else
			SetCacheData(table);
	}

	private string SavePath()
	{
		return Path.Combine(Application.persistentDataPath, "db", _tableName + ".json");
	}
}

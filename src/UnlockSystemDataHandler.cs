using System.Collections.Generic;
using GameLib.MVC.Handler;
using GameLib.NotificationCenter;

/// <summary>
/// The systems of the game and their unlock conditions (unlockSystem.json): {"config": {system:
/// UnlockSystemConfig}}; and the player's "unlockSystem" table: {"main": {system: {childId: true}}},
/// a system being unlocked once the server lists it, and a child of it once listed under it. Each
/// reload of the table is posted with UnlockSystemReloadData, and the systems that a change newly
/// unlocks with UnlockSystemReloadList ({system: true}), then with GuideUnlockSystemNotification
/// for the guides.
/// </summary>
public class UnlockSystemDataHandler : DataHandler<UnlockSystemDataHandler>
{
	public const string DataReload = "UnlockSystemReloadData";

	public const string ReloadList = "UnlockSystemReloadList";

	private readonly Dictionary<string, UnlockSystemConfig> _systemConfigs = new Dictionary<string, UnlockSystemConfig>();

	protected override void OnInit()
	{
		_configRelativeURL = "unlockSystem.json";
		_tableName = "unlockSystem";
	}

	protected override void OnLoadConfig()
	{
		_systemConfigs.Clear();
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config"))
		{
			UnlockSystemConfig config = new UnlockSystemConfig();
			config.ReloadConfig(kvp.Value.toDictionary());
			_systemConfigs[kvp.Key] = config;
		}
	}

	protected override void OnLoadUserData()
	{
		NotificationCenter.Default.Post(DataReload);
	}

	public override void SetCacheData(object userData, bool saveData = true)
	{
		Dictionary<string, object> unlocked = new Dictionary<string, object>();
		foreach (string system in userData.toDictionary().dictionaryValue("main", new Dictionary<string, object>()).Keys)
		{
			if (!isSystemUnlocked(system))
				unlocked[system] = true;
		}
		base.SetCacheData(userData, saveData);
		if (unlocked.Count > 0)
		{
			NotificationCenter.Default.Post(ReloadList, this, unlocked);
			NotificationCenter.Default.Post(NotificationDefine.GuideUnlockSystemNotification, this, unlocked);
		}
	}

	public UnlockSystemConfig GetUnlockSystemConfig(string system)
	{
		return _systemConfigs.objectValue(system);
	}

	/// <summary>
	/// What unlocks the system's child of that id, as its config states.
	/// </summary>
	public UnlockConditionConfig GetUnlockConditionConfig(string system, int childId)
	{
		return GetUnlockSystemConfig(system).GetChildSystemConfig(childId.toString()).UnlockConditionConfig;
	}

	public bool isSystemUnlocked(string system, string child = null)
	{
		Dictionary<string, object> unlocked = _userData.dictionaryValue("main").dictionaryValue(system);
		return unlocked != null && (child == null || unlocked.ContainsKey(child));
	}
}

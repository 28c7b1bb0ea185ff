using System.Collections.Generic;

/// <summary>
/// When to offer the VIP boost, config boost.json: {"config": {key: count}, "mantoActivateDelay":
/// seconds a manto unlocks before the offer may show}. checkShow counts the key's events; at its
/// count the boost window is shown to a player without VIP 1 and the count starts again. An
/// unlocking manto queues the offer as the BoostNode popup, once for each manto.
/// </summary>
public class BoostDataHandler : DataHandler<BoostDataHandler>
{
	private readonly Dictionary<string, int> _counts = new Dictionary<string, int>();

	private readonly HashSet<string> _shownMantoIds = new HashSet<string>();

	public BoostConfig BoostConfig { get; private set; }

	protected override void OnInit()
	{
		_configRelativeURL = "boost.json";
	}

	protected override void OnLoadConfig()
	{
		BoostConfig = new BoostConfig();
		BoostConfig.ReloadConfig(_config);
	}

	public void checkShow(string key)
	{
		int count = _counts.objectValue(key) + 1;
		int showCount = _config.dictionaryValue("config").intValue(key);
		if (showCount <= 0 || count < showCount)
		{
			_counts[key] = count;
			return;
		}
		_counts[key] = 0;
		if (!DataHandler<VipDataHandler>.Instance.GetCacheData(1).isVip)
		{
			SingletonData<PopupManager>.Instance.ShowWindow(new BoostNodeWindow());
		}
	}

	/// <summary>
	/// Queues the boost offer for that manto, unless it was offered for it already, and shows it
	/// when no popup is up.
	/// </summary>
	public void checkCanMantoShow(string mantoId)
	{
		if (!_shownMantoIds.Add(mantoId))
		{
			return;
		}
		SingletonData<PopupManager>.Instance.AddPopupOption(PopupNodeOption.BoostNode);
		SingletonData<PopupManager>.Instance.TriggerPopupOption(false);
	}
}

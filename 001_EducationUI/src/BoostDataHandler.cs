using System.Collections.Generic;

/// <summary>
/// When to offer the VIP boost, config boost.json: {"config": {key: count}}. checkShow counts the
/// key's events; at its count the boost window is shown to a player without VIP 1 and the count
/// starts again.
/// </summary>
public class BoostDataHandler : DataHandler<BoostDataHandler>
{
	private readonly Dictionary<string, int> _counts = new Dictionary<string, int>();

	protected override void OnInit()
	{
		_configRelativeURL = "boost.json";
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
}

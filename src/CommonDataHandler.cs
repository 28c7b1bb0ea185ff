using System.Collections.Generic;

/// <summary>
/// Game-wide settings (common.json): invite and beta reward ids, the seconds saved by a chest
/// speed-up, and the cost of time (timeCost, paid per Time seconds).
/// </summary>
public class CommonDataHandler : ConfigHandler<CommonDataHandler>
{
	public int inviteCodeReward { get; private set; }

	public int inviteReward { get; private set; }

	public int inviteLimitCount { get; private set; }

	public int betaReward { get; private set; }

	public Dictionary<string, object> saveTimeData { get; private set; }

	public int Time { get; private set; }

	private List<ObjectKeyCount> _timeCost;

	protected override void OnInit()
	{
		_configRelativeURL = "common.json";
	}

	protected override void OnLoadConfig()
	{
		inviteCodeReward = _config.intValue("inviteCodeReward");
		inviteReward = _config.intValue("inviteReward");
		inviteLimitCount = _config.intValue("inviteLimitCount");
		betaReward = _config.intValue("betaReward");
		saveTimeData = _config.dictionaryValue("saveTimeData", new Dictionary<string, object>());
		Time = _config.intValue("time", 1);
		_timeCost = new List<ObjectKeyCount>();
		foreach (object item in _config.listValue("timeCost", new List<object>()))
			_timeCost.Add(new ObjectKeyCount(item.toDictionary()));
	}

	/// <summary>
	/// What Time seconds of waiting cost.
	/// </summary>
	public List<ObjectKeyCount> GetTimeCostConfig()
	{
		return _timeCost;
	}
}

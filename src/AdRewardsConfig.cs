using System.Collections.Generic;

/// <summary>
/// The reward id of each watched ad, in order.
/// </summary>
public class AdRewardsConfig
{
	public List<int> RewardIds { get; private set; }

	public AdRewardsConfig(Dictionary<string, object> config)
	{
		RewardIds = config.listValue("rewardIds", new List<object>()).ConvertAll(x => x.toInt());
	}
}

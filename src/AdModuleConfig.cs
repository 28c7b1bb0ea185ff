using System.Collections.Generic;

/// <summary>
/// The ad rewards' config: the prize of each watched ad (AdRewards), how many ads a day
/// (AdRewardsLimitCount) and the big prize for watching them all (LastRewardId).
/// </summary>
public class AdModuleConfig
{
	public int LastRewardId { get; private set; }

	public int AdRewardsLimitCount { get; private set; }

	public AdRewardsConfig AdRewards { get; private set; }

	public AdModuleConfig(Dictionary<string, object> config)
	{
		LastRewardId = config.intValue("lastRewardId");
		AdRewardsLimitCount = config.intValue("adRewardsLimitCount");
		AdRewards = new AdRewardsConfig(config.dictionaryValue("adRewards", new Dictionary<string, object>()));
	}
}

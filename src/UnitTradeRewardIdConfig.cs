using System.Collections.Generic;

/// <summary>
/// What one ore of an order pays: {"rewardId": reward, "rewardPoints": order points}.
/// </summary>
public class UnitTradeRewardIdConfig
{
	public int RewardId { get; private set; }

	public long RewardPoints { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		RewardId = config.intValue("rewardId");
		RewardPoints = config.longValue("rewardPoints");
	}
}

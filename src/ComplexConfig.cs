using System.Collections.Generic;

/// <summary>
/// A complex's recipe: {"id", "costId": what it is made of, "rewardId": what it makes,
/// "unlockUserLevel", "fuseTime": seconds}.
/// </summary>
public class ComplexConfig
{
	public int Id { get; private set; }

	public int CostId { get; private set; }

	public int RewardId { get; private set; }

	public int UnlockUserLevel { get; private set; }

	public int FuseTime { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		Id = config.intValue("id");
		CostId = config.intValue("costId");
		RewardId = config.intValue("rewardId");
		UnlockUserLevel = config.intValue("unlockUserLevel");
		FuseTime = config.intValue("fuseTime");
	}
}

using System.Collections.Generic;

/// <summary>
/// One record of the "vip" table: {id, isVip, expireTime}, with its config {id, dailyRewardId,
/// productId}: the dollars it gives each day and the shop product that buys it.
/// </summary>
public class VipData
{
	public Dictionary<string, object> Data { get; private set; }

	public bool isVip { get; private set; }

	public int expireTime { get; private set; }

	public int dailyRewardId { get; private set; }

	public int productId { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		dailyRewardId = config.intValue("dailyRewardId");
		productId = config.intValue("productId");
	}

	public void ReloadData(Dictionary<string, object> data)
	{
		Data = data ?? new Dictionary<string, object>();
		isVip = Data.boolValue("isVip");
		expireTime = Data.intValue("expireTime");
	}
}

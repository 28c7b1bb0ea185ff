using System.Collections.Generic;

/// <summary>
/// A gift pack and the player's record of it: {id, buyCount}.
/// </summary>
public class GiftPackData
{
	public GiftPackConfig Config { get; private set; }

	public int BuyCount { get; private set; }

	public GiftPackData(GiftPackConfig config, Dictionary<string, object> data)
	{
		Config = config;
		BuyCount = data.intValue("buyCount");
	}
}

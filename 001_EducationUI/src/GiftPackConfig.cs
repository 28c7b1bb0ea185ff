using System.Collections.Generic;

/// <summary>
/// A gift pack: {id, buyLimit: how often a player may buy it}.
/// </summary>
public class GiftPackConfig
{
	public int Id { get; private set; }

	public int BuyLimit { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		Id = config.intValue("id");
		BuyLimit = config.intValue("buyLimit");
	}
}

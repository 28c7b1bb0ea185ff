using System.Collections.Generic;

/// <summary>
/// A gift pack: {id, name: its text key, buyLimit: how often a player may buy it, productId: its
/// store product (shop.json), endTime: when its offer ends (0: never)}.
/// </summary>
public class GiftPackConfig
{
	public int Id { get; private set; }

	public string Name { get; private set; }

	public int BuyLimit { get; private set; }

	public int ProductId { get; private set; }

	public int EndTime { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		Id = config.intValue("id");
		Name = config.stringValue("name");
		BuyLimit = config.intValue("buyLimit");
		ProductId = config.intValue("productId");
		EndTime = config.intValue("endTime");
	}
}

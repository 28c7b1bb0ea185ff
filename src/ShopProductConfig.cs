using System.Collections.Generic;

/// <summary>
/// One store product of the shop config: {id, price, productIdentifier}, the price shown and the
/// store's identifier of the product.
/// </summary>
public class ShopProductConfig
{
	public int id { get; private set; }

	public string price { get; private set; }

	public string productIdentifier { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		id = config.intValue("id");
		price = config.stringValue("price");
		productIdentifier = config.stringValue("productIdentifier");
	}
}

using System.Collections.Generic;

/// <summary>
/// The store products, config shop.json: {"config": {id: {id, price, productIdentifier}}}.
/// </summary>
public class ShopDataHandler : DataHandler<ShopDataHandler>
{
	private readonly Dictionary<int, ShopProductConfig> _shopDatas = new Dictionary<int, ShopProductConfig>();

	protected override void OnInit()
	{
		_configRelativeURL = "shop.json";
	}

	protected override void OnLoadConfig()
	{
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config") ?? new Dictionary<string, object>())
		{
			ShopProductConfig data = new ShopProductConfig();
			data.ReloadConfig(kvp.Value.toDictionary());
			_shopDatas[data.id] = data;
		}
	}

	public ShopProductConfig GetCacheData(int id)
	{
		return _shopDatas.objectValue(id);
	}

	/// <summary>
	/// The product of that store identifier; null when the config has none.
	/// </summary>
	public ShopProductConfig GetProductConfig(string productIdentifier)
	{
		return _shopDatas.getValuesList().Find(x => x.productIdentifier == productIdentifier);
	}
}

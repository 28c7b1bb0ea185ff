using System.Collections.Generic;

/// <summary>
/// The store products, config shop.json: {"config": {id: {id, price, productIdentifier}}}.
/// </summary>
public class ShopDataHandler : DataHandler<ShopDataHandler>
{
	private readonly Dictionary<int, ShopData> _shopDatas = new Dictionary<int, ShopData>();

	protected override void OnInit()
	{
		_configRelativeURL = "shop.json";
	}

	protected override void OnLoadConfig()
	{
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config") ?? new Dictionary<string, object>())
		{
			ShopData data = new ShopData();
			data.ReloadConfig(kvp.Value.toDictionary());
			_shopDatas[data.id] = data;
		}
	}

	public ShopData GetCacheData(int id)
	{
		return _shopDatas.objectValue(id);
	}
}

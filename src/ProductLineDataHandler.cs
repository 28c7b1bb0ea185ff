using System.Collections.Generic;

/// <summary>
/// The production lines of the mantos (productLine.json): {"config": {id: {id, key, count, time,
/// autoStorage, unit}}}.
/// </summary>
public class ProductLineDataHandler : DataHandler<ProductLineDataHandler>
{
	private readonly Dictionary<int, ProductLineConfigData> _configDatas = new Dictionary<int, ProductLineConfigData>();

	protected override void OnInit()
	{
		_configRelativeURL = "productLine.json";
	}

	protected override void OnLoadConfig()
	{
		_configDatas.Clear();
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config"))
		{
			ProductLineConfigData data = new ProductLineConfigData();
			data.ReloadConfig(kvp.Value.toDictionary());
			_configDatas[kvp.Key.toInt()] = data;
		}
	}

	/// <summary>
	/// The line's config; null for an unknown id.
	/// </summary>
	public ProductLineConfigData GetConfigData(int lineId)
	{
		return _configDatas.objectValue(lineId);
	}
}

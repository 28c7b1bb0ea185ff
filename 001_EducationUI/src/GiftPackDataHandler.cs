using System.Collections.Generic;

/// <summary>
/// The gift packs (giftPack.json): {"starterPackId": the starter pack's id, "config": {id:
/// GiftPackConfig}}; and the player's "giftPack" table: {"main": {id: {id, buyCount}}}. So far only
/// what a manto's activation asks: the starter pack.
/// </summary>
public class GiftPackDataHandler : DataHandler<GiftPackDataHandler>
{
	private readonly Dictionary<int, GiftPackConfig> _packConfigs = new Dictionary<int, GiftPackConfig>();

	protected override void OnInit()
	{
		_configRelativeURL = "giftPack.json";
		_tableName = "giftPack";
	}

	protected override void OnLoadConfig()
	{
		_packConfigs.Clear();
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config"))
		{
			GiftPackConfig config = new GiftPackConfig();
			config.ReloadConfig(kvp.Value.toDictionary());
			_packConfigs[kvp.Key.toInt()] = config;
		}
	}

	/// <summary>
	/// The starter pack with the player's buys of it; null when no starter pack is configured.
	/// </summary>
	public GiftPackData GetStarterPack()
	{
		int packId = _config.intValue("starterPackId");
		GiftPackConfig config = _packConfigs.objectValue(packId);
		if (config == null)
		{
			return null;
		}
		Dictionary<string, object> records = _userData.dictionaryValue("main");
		return new GiftPackData(config, records.dictionaryValue(packId.toString()));
	}
}

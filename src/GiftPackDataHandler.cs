using System.Collections.Generic;

/// <summary>
/// The gift packs (giftPack.json): {"starterPackId": the starter pack's id, "thanksgivingPackId":
/// the thanksgiving cowboy pack's, "config": {id: GiftPackConfig}}; and the player's "giftPack"
/// table: {"main": {id: {id, buyCount}}}. The packs on offer are those the player may still buy
/// whose offer has not ended.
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
		return GetPack(_config.intValue("starterPackId"));
	}

	/// <summary>
	/// The thanksgiving cowboy pack while it is on offer; null otherwise.
	/// </summary>
	public GiftPackData GetThanksgivingCowboyPack()
	{
		return GetOfferPacks().Find(x => x.Config.Id == _config.intValue("thanksgivingPackId"));
	}

	public GiftPackConfig GetCacheConfig(int packId)
	{
		return _packConfigs.objectValue(packId);
	}

	/// <summary>
	/// The packs on offer, by id.
	/// </summary>
	public List<GiftPackData> GetOfferPacks()
	{
		List<int> ids = new List<int>(_packConfigs.Keys);
		ids.Sort();
		return ids.ConvertAll(GetPack).FindAll(x => x.BuyCount < x.Config.BuyLimit && (x.Config.EndTime == 0 || x.Config.EndTime > NTPManger.Instance.time));
	}

	private GiftPackData GetPack(int packId)
	{
		GiftPackConfig config = _packConfigs.objectValue(packId);
		if (config == null)
		{
			return null;
		}
		Dictionary<string, object> records = _userData.dictionaryValue("main");
		return new GiftPackData(config, records.dictionaryValue(packId.toString()));
	}
}

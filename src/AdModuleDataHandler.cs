using System.Collections.Generic;
using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// The ad rewards: config adModule.json, the player's "adModule" table {"main":
/// {tradeAdRewardsWatchCount, vipAlreadySkipAdTotalCount}}. A watched ad's reward (or a VIP's
/// skipped one) is taken from the server's AdModule module; the answer's changeObject grants it and
/// GetTradeAdRewardsResult is posted. A drawn cowboy's upgrade (by ad, a VIP's skip or its cost) is
/// asked of upgradeCowboyAd; its answer's changeObject upgrades the foreman and UpgradeCowboyAdResult
/// is posted.
/// </summary>
public class AdModuleDataHandler : DataHandler<AdModuleDataHandler>
{
	public const string WebSocketModuleAdModule = "AdModule";
	public const string WebSocketActionGetTradeAdRewards = "getTradeAdRewards";
	public const string WebSocketActionUpgradeCowboyAd = "upgradeCowboyAd";

	public const string DataReload = "AdModuleDataReload";
	public const string GetTradeAdRewardsResult = "GetTradeAdRewardsResult";
	public const string UpgradeCowboyAdResult = "UpgradeCowboyAdResult";

	public AdModuleConfig AdModuleConfig { get; private set; }

	public AdModuleData AdModuleData { get; private set; }

	public int VipSkipLimitCount { get; private set; }

	public int TradeAdRewardsWatchCount
	{
		get { return _userData.dictionaryValue("main").intValue("tradeAdRewardsWatchCount"); }
	}

	public int VipAlreadySkipAdTotalCount
	{
		get { return _userData.dictionaryValue("main").intValue("vipAlreadySkipAdTotalCount"); }
	}

	public bool vipCanSkipAd
	{
		get { return VipAlreadySkipAdTotalCount < VipSkipLimitCount; }
	}

	protected override void OnInit()
	{
		_configRelativeURL = "adModule.json";
		_tableName = "adModule";
	}

	protected override void OnLoadConfig()
	{
		Dictionary<string, object> config = _config.dictionaryValue("config", new Dictionary<string, object>());
		AdModuleConfig = new AdModuleConfig(config);
		AdModuleData = new AdModuleData(config.dictionaryValue("upgradeCowboyAd", new Dictionary<string, object>()));
		VipSkipLimitCount = config.intValue("vipSkipLimitCount");
	}

	protected override void OnLoadUserData()
	{
		NotificationCenter.Default.Post(DataReload);
	}

	public ServerErrorCode WebGetTradeAdRewards()
	{
		WebSocketRequest request = new WebSocketRequest(WebSocketModuleAdModule, WebSocketActionGetTradeAdRewards, OnWebGetTradeAdRewards);
		request.RequestStart();
		return ServerErrorCode.NO_ERROR;
	}

	/// <summary>
	/// type is "ad" (watched, or skipped by a VIP) or "cost"; weightId the outcome offered.
	/// </summary>
	public void WebUpgradeCowboyAd(int foremanId, string type, int weightId)
	{
		WebSocketRequest request = new WebSocketRequest(WebSocketModuleAdModule, WebSocketActionUpgradeCowboyAd, OnWebUpgradeCowboyAd);
		request.SetParams("foremanId", foremanId);
		request.SetParams("type", type);
		request.SetParams("weightId", weightId);
		request.RequestStart();
	}

	private void OnWebGetTradeAdRewards(HTTPRequest request, HTTPMessage response)
	{
		OnWebResult(GetTradeAdRewardsResult, request, response);
	}

	private void OnWebUpgradeCowboyAd(HTTPRequest request, HTTPMessage response)
	{
		OnWebResult(UpgradeCowboyAdResult, request, response);
	}

	private void OnWebResult(string result, HTTPRequest request, HTTPMessage response)
	{
		if (response.ErrorCode != ServerErrorCode.NO_ERROR)
		{
			return;
		}
		ModuleManager.Instance.SetObjects(response.Data.toDictionary().dictionaryValue("changeObject"));
		NotificationCenter.Default.Post(result, request, response);
	}
}

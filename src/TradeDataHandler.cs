using System;
using System.Collections.Generic;
using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// The player's trades, the "trade" table: {"main": {id: {id, readyTime}}, "exchangeGroup":
/// {"nextRefreshTime"}}. Each reload of the table is posted with TradeDataReload. Trade/deleteTrade
/// drops trades; its answer is posted as DeleteTradeResult (source the request, info the answer).
/// </summary>
public class TradeDataHandler : DataHandler<TradeDataHandler>
{
	public const string WebSocketModuleTrade = "Trade";

	public const string WebSocketActionDeleteTrade = "deleteTrade";

	public const string DeleteTradeResult = "DeleteTradeResult";

	private readonly Dictionary<int, TradeData> _tradeDatas = new Dictionary<int, TradeData>();

	/// <summary>
	/// Seconds until the exchanges are refreshed.
	/// </summary>
	public int exchangeGroupNextRefreshRemainTime
	{
		get { return _userData.dictionaryValue("exchangeGroup").intValue("nextRefreshTime") - NTPManger.Instance.time; }
	}

	/// <summary>
	/// The exchanges are unlocked once the player's "exchange" system is.
	/// </summary>
	public bool isExchangeUnlocked()
	{
		return DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("exchange");
	}

	protected override void OnInit()
	{
		_tableName = "trade";
	}

	protected override void OnLoadUserData()
	{
		foreach (KeyValuePair<string, object> kvp in _userData.dictionaryValue("main") ?? new Dictionary<string, object>())
		{
			TradeData data = _tradeDatas.objectValue(kvp.Key.toInt());
			if (data == null)
			{
				data = new TradeData();
				_tradeDatas[kvp.Key.toInt()] = data;
			}
			data.ReloadData(kvp.Value.toDictionary());
		}
		NotificationCenter.Default.Post(TradeNotification.DataReload);
	}

	/// <summary>
	/// The trades ready to be traded that match (all of them for null), by id when sorted.
	/// </summary>
	public List<TradeData> GetReadyTradeDatas(Predicate<TradeData> match, bool sorted)
	{
		List<TradeData> list = new List<TradeData>(_tradeDatas.Values).FindAll(x => x.IsReady && (match == null || match(x)));
		if (sorted)
			list.Sort((a, b) => a.Id.CompareTo(b.Id));
		return list;
	}

	/// <summary>
	/// Asks the server to drop the player's trades of those ids; ILLEGAL_TRADE_ID, and nothing is
	/// sent, for an id the player has no trade of.
	/// </summary>
	public ServerErrorCode WebDeleteTrade(List<int> tradeIds)
	{
		if (tradeIds.Count == 0 || !tradeIds.TrueForAll(x => _tradeDatas.ContainsKey(x)))
		{
			return ServerErrorCode.ILLEGAL_TRADE_ID;
		}
		WebSocketRequest request = new WebSocketRequest(WebSocketModuleTrade, WebSocketActionDeleteTrade, OnDeleteTradeResult);
		request.SetParams("tradeIds", new List<int>(tradeIds));
		request.RequestStart();
		return ServerErrorCode.NO_ERROR;
	}

	private void OnDeleteTradeResult(HTTPRequest request, HTTPMessage response)
	{
		if (response.ErrorCode == ServerErrorCode.NO_ERROR)
		{
			Dictionary<string, object> main = _userData.dictionaryValue("main") ?? new Dictionary<string, object>();
			foreach (int id in (List<int>)request.Params["tradeIds"])
			{
				_tradeDatas.Remove(id);
				main.Remove(id.toString());
			}
			SaveUserData();
			ConfigHandler<ModuleManager>.Instance.SetObjects(response.Data.toDictionary().dictionaryValue("changeObject"));
			NotificationCenter.Default.Post(TradeNotification.DataReload);
		}
		NotificationCenter.Default.Post(DeleteTradeResult, request, response);
	}
}

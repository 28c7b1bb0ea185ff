using System.Collections.Generic;
using GameHTTP;
using GameLib.NotificationCenter;
using UnityEngine;

/// <summary>
/// The ores' orders (order.json): {"config": {oreId: OrderConfig}, "oreReward": {oreId:
/// UnitTradeRewardIdConfig}, "multigroupOrder": [batch counts, 0 = all the ore held], "rewardBox":
/// {"costPoints", "rareCostPoints", "rareInterval"}}; and the player's "order" table: {"main":
/// {oreId: {id, sequenceId}}, "rewardBox": {pointsCount, boxOpenCount}}. Completed orders earn
/// order points toward the order chest; every rareInterval-th chest is rare. Order/completeTrade
/// sends an order on; its answer is posted as CompleteOrderResult (source the request, info the
/// answer).
/// </summary>
public class OrderDataHandler : DataHandler<OrderDataHandler>
{
	public const string WebSocketModuleOrder = "Order";

	public const string WebSocketActionCompleteTrade = "completeTrade";

	public const string CompleteResult = "CompleteOrderResult";

	private const string SelectIndexKey = "selectOrderCountIndex";

	private readonly Dictionary<int, OrderConfig> _orderConfigs = new Dictionary<int, OrderConfig>();

	private readonly Dictionary<int, UnitTradeRewardIdConfig> _rewardIdConfigs = new Dictionary<int, UnitTradeRewardIdConfig>();

	private readonly Dictionary<int, OrderData> _orderDatas = new Dictionary<int, OrderData>();

	public long PointsCount { get; private set; }

	public int BoxOpenCount { get; private set; }

	/// <summary>
	/// The points the next chest costs.
	/// </summary>
	public int CostPoints { get; private set; }

	/// <summary>
	/// What the chest cost before the last reload of the table.
	/// </summary>
	public int OriginalCostPoints { get; private set; }

	public bool IsRareBox
	{
		get
		{
			int interval = _config.dictionaryValue("rewardBox").intValue("rareInterval");
			return interval > 0 && (BoxOpenCount + 1) % interval == 0;
		}
	}

	/// <summary>
	/// The chests' rewards that the last completed order opened.
	/// </summary>
	public List<int> CompleteRewardIds { get; private set; }

	public List<int> CompleteRareRewardIds { get; private set; }

	/// <summary>
	/// The player's orders, by ore id.
	/// </summary>
	public List<OrderData> OrderDatas
	{
		get
		{
			List<OrderData> list = new List<OrderData>(_orderDatas.Values);
			list.Sort((a, b) => a.OreId.CompareTo(b.OreId));
			return list;
		}
	}

	protected override void OnInit()
	{
		_configRelativeURL = "order.json";
		_tableName = "order";
		CompleteRewardIds = new List<int>();
		CompleteRareRewardIds = new List<int>();
	}

	protected override void OnLoadConfig()
	{
		_orderConfigs.Clear();
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config"))
		{
			OrderConfig config = new OrderConfig();
			config.ReloadConfig(kvp.Value.toDictionary());
			_orderConfigs[kvp.Key.toInt()] = config;
		}
		_rewardIdConfigs.Clear();
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("oreReward"))
		{
			UnitTradeRewardIdConfig config = new UnitTradeRewardIdConfig();
			config.ReloadConfig(kvp.Value.toDictionary());
			_rewardIdConfigs[kvp.Key.toInt()] = config;
		}
	}

	protected override void OnLoadUserData()
	{
		foreach (KeyValuePair<string, object> kvp in _userData.dictionaryValue("main") ?? new Dictionary<string, object>())
		{
			OrderData data = GetCacheData(kvp.Key.toInt());
			if (data == null)
			{
				data = new OrderData();
				_orderDatas[kvp.Key.toInt()] = data;
			}
			data.ReloadData(kvp.Value.toDictionary());
			data.ReloadUnlockData();
		}
		Dictionary<string, object> box = _userData.dictionaryValue("rewardBox") ?? new Dictionary<string, object>();
		PointsCount = box.longValue("pointsCount");
		BoxOpenCount = box.intValue("boxOpenCount");
		OriginalCostPoints = CostPoints;
		Dictionary<string, object> boxConfig = _config.dictionaryValue("rewardBox");
		CostPoints = boxConfig.intValue(IsRareBox ? "rareCostPoints" : "costPoints");
	}

	public OrderConfig GetCacheConfig(int oreId)
	{
		return _orderConfigs.objectValue(oreId);
	}

	public UnitTradeRewardIdConfig GetOreRewardId(int oreId)
	{
		return _rewardIdConfigs.objectValue(oreId);
	}

	/// <summary>
	/// The ore's order; null for an ore the player has none of.
	/// </summary>
	public OrderData GetCacheData(int oreId)
	{
		return _orderDatas.objectValue(oreId);
	}

	/// <summary>
	/// The batch counts offered for completing an order, 0 for all the ore held.
	/// </summary>
	public List<long> GetMultigroupOrderList()
	{
		return (_config.listValue("multigroupOrder") ?? new List<object>()).ConvertAll(x => x.toLong());
	}

	/// <summary>
	/// The batch option last chosen for the order, kept on the device; the first by default.
	/// </summary>
	public int GetSelectIndex(int orderId)
	{
		return PlayerPrefs.GetInt(SelectIndexKey + orderId, 0);
	}

	public void SaveSelectOrderCountIndex(int orderId, int index)
	{
		PlayerPrefs.SetInt(SelectIndexKey + orderId, index);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Asks the server to complete the ore's order as many times as chosen, once its ore is
	/// unlocked and the player holds the ore it asks; else the reason, and nothing is sent.
	/// </summary>
	public ServerErrorCode WebCompleteTrade(int oreId)
	{
		OrderData data = GetCacheData(oreId);
		if (data == null)
		{
			return ServerErrorCode.ILLEGAL_ORDER_ORE_ID;
		}
		if (data.UnlockMantoId != 0)
		{
			return ServerErrorCode.ORE_NOT_UNLOCK;
		}
		ServerErrorCode code = ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(data.MultiplyRequest);
		if (code != ServerErrorCode.NO_ERROR)
		{
			return code;
		}
		WebSocketRequest request = new WebSocketRequest(WebSocketModuleOrder, WebSocketActionCompleteTrade, OnCompleteTradeResult);
		request.SetParams("oreId", oreId);
		request.SetParams("count", data.SelectCount);
		request.RequestStart();
		return ServerErrorCode.NO_ERROR;
	}

	private void OnCompleteTradeResult(HTTPRequest request, HTTPMessage response)
	{
		CompleteRewardIds.Clear();
		CompleteRareRewardIds.Clear();
		if (response.ErrorCode == ServerErrorCode.NO_ERROR)
		{
			Dictionary<string, object> data = response.Data.toDictionary();
			CompleteRewardIds.AddRange((data.listValue("rewardIds") ?? new List<object>()).ConvertAll(x => x.toInt()));
			CompleteRareRewardIds.AddRange((data.listValue("rareRewardIds") ?? new List<object>()).ConvertAll(x => x.toInt()));
			ConfigHandler<ModuleManager>.Instance.SetObjects(data.dictionaryValue("changeObject"));
		}
		NotificationCenter.Default.Post(CompleteResult, request, response);
	}
}

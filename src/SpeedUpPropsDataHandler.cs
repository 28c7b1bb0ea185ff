using System.Collections.Generic;
using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// The speed-up props (speedUpProps.json): {"config": {id: SpeedUpPropsConfig}}; and the player's
/// "speedUpProps" table: {"main": {id: {id, count, endTime, recoverTime}}}. A prop in use speeds
/// the orders of its ore. SpeedUpProps/use uses one; its answer is posted as SpeedUpPropsUseResult
/// (source the request, info the answer). Each reload of the table is posted with
/// ShowSpeedUpRateChangedNotification.
/// </summary>
public class SpeedUpPropsDataHandler : DataHandler<SpeedUpPropsDataHandler>
{
	public const string WebSocketModuleSpeedUpProps = "SpeedUpProps";

	public const string WebSocketActionUse = "use";

	public const string UseResult = "SpeedUpPropsUseResult";

	public const string RateChanged = "ShowSpeedUpRateChangedNotification";

	private readonly Dictionary<int, SpeedUpPropsData> _propsDatas = new Dictionary<int, SpeedUpPropsData>();

	protected override void OnInit()
	{
		_configRelativeURL = "speedUpProps.json";
		_tableName = "speedUpProps";
	}

	protected override void OnLoadConfig()
	{
		_propsDatas.Clear();
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config"))
		{
			SpeedUpPropsConfig config = new SpeedUpPropsConfig();
			config.ReloadConfig(kvp.Value.toDictionary());
			_propsDatas[config.Id] = new SpeedUpPropsData(config);
		}
	}

	protected override void OnLoadUserData()
	{
		foreach (KeyValuePair<string, object> kvp in _userData.dictionaryValue("main") ?? new Dictionary<string, object>())
		{
			SpeedUpPropsData data = GetCacheData(kvp.Key.toInt());
			if (data != null)
				data.ReloadData(kvp.Value.toDictionary());
		}
		NotificationCenter.Default.Post(RateChanged);
	}

	/// <summary>
	/// The prop's stock; null for an id not configured.
	/// </summary>
	public SpeedUpPropsData GetCacheData(int id)
	{
		return _propsDatas.objectValue(id);
	}

	/// <summary>
	/// The props whose stock refills that the player holds, by id.
	/// </summary>
	public List<SpeedUpPropsData> GetRecoverDataListWithCount()
	{
		List<SpeedUpPropsData> list = new List<SpeedUpPropsData>();
		foreach (SpeedUpPropsConfig config in GetRecoverConfigList())
		{
			if (GetCacheData(config.Id).TotalCount > 0)
				list.Add(GetCacheData(config.Id));
		}
		return list;
	}

	/// <summary>
	/// The props whose stock refills, by id.
	/// </summary>
	public List<SpeedUpPropsConfig> GetRecoverConfigList()
	{
		List<SpeedUpPropsConfig> list = new List<SpeedUpPropsConfig>();
		foreach (SpeedUpPropsData data in _propsDatas.Values)
		{
			if (data.Config.Recover)
				list.Add(data.Config);
		}
		list.Sort((a, b) => a.Id.CompareTo(b.Id));
		return list;
	}

	/// <summary>
	/// The highest rate of the props in use for the ore's orders; 1 when none is.
	/// </summary>
	public int GetShowSpeedRate(int oreId)
	{
		int rate = 1;
		foreach (SpeedUpPropsData data in _propsDatas.Values)
		{
			if (data.RemainTime >= 0 && (data.Config.OreId == 0 || data.Config.OreId == oreId) && data.Config.SpeedRate > rate)
				rate = data.Config.SpeedRate;
		}
		return rate;
	}

	/// <summary>
	/// The prop in use for that ore alone; null when none is.
	/// </summary>
	public SpeedUpPropsData GetSingleOrePropsData(int oreId)
	{
		foreach (SpeedUpPropsData data in _propsDatas.Values)
		{
			if (data.RemainTime >= 0 && data.Config.OreId == oreId)
				return data;
		}
		return null;
	}

	/// <summary>
	/// Asks the server to use one of the prop, once it is unlocked, the player holds one and none
	/// is in use; else the reason, and nothing is sent.
	/// </summary>
	public ServerErrorCode WebUse(int id)
	{
		SpeedUpPropsData data = GetCacheData(id);
		if (data == null)
		{
			return ServerErrorCode.ILLEGAL_SPEEDUP_PROP_ID;
		}
		if (!data.Config.isUnlocked)
		{
			return ServerErrorCode.UNLOCK_LEVEL_NOT_ENOUGH;
		}
		if (data.TotalCount <= 0)
		{
			return ServerErrorCode.ITEM_NOT_ENOUGH;
		}
		if (data.RemainTime >= 0)
		{
			return ServerErrorCode.ALREADY_SPEED_UP;
		}
		WebSocketRequest request = new WebSocketRequest(WebSocketModuleSpeedUpProps, WebSocketActionUse, OnUseResult);
		request.SetParams("speedUpPropsId", id);
		request.RequestStart();
		return ServerErrorCode.NO_ERROR;
	}

	private void OnUseResult(HTTPRequest request, HTTPMessage response)
	{
		if (response.ErrorCode == ServerErrorCode.NO_ERROR)
		{
			ConfigHandler<ModuleManager>.Instance.SetObjects(response.Data.toDictionary().dictionaryValue("changeObject"));
		}
		NotificationCenter.Default.Post(UseResult, request, response);
	}
}

using System.Collections.Generic;
using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// The mantos (manto.json): {"collectInterval": seconds between the mantos' collects, "config": {id:
/// MantoConfig}, "mileageReward": {mantoId: MantoMileageRewardConfig}}; and the player's "manto"
/// table: {"main": {id: {id, status}}, "mileageReward": [{id, completed, claimed}]}, the mileage
/// rewards of the last activated manto. One MantoData is kept for every configured manto.
/// Manto/unlock, Manto/activate and Manto/collect send a manto on, Manto/claimMileageReward claims a
/// mileage reward; their answers are posted as MantoUnlockResult, MantoActivateResult,
/// MantoCollectResult and MantoClaimMileageRewardResult (source the request, info the answer). A
/// reload of the mileage rewards posts MantoMileageReload.
/// </summary>
public class MantoDataHandler : DataHandler<MantoDataHandler>
{
	public const string WebSocketModuleManto = "Manto";

	public const string WebSocketActionUnlock = "unlock";

	public const string WebSocketActionActivate = "activate";

	public const string WebSocketActionCollect = "collect";

	public const string WebSocketActionClaimMileageReward = "claimMileageReward";

	public const string UnlockResult = "MantoUnlockResult";

	public const string ActivateResult = "MantoActivateResult";

	public const string CollectResult = "MantoCollectResult";

	public const string ClaimMileageRewardResult = "MantoClaimMileageRewardResult";

	public const string MileageReload = "MantoMileageReload";

	private readonly Dictionary<int, MantoData> _mantoDatas = new Dictionary<int, MantoData>();

	private readonly Dictionary<int, MantoMileageRewardConfig> _mileageRewardConfigs = new Dictionary<int, MantoMileageRewardConfig>();

	private readonly MileageRewardData _mileageRewardData = new MileageRewardData();

	public MileageRewardData MileageRewardData
	{
		get { return _mileageRewardData; }
	}

	/// <summary>
	/// Every manto's config, by id.
	/// </summary>
	public List<MantoConfig> MantoConfigs
	{
		get
		{
			return SortedMantoDatas().ConvertAll(x => x.config);
		}
	}

	/// <summary>
	/// The mantos the player sees, by id: those unlocked or under way and the first locked one,
	/// the next to unlock.
	/// </summary>
	public List<MantoData> ShowMantoDatas
	{
		get
		{
			List<MantoData> sorted = SortedMantoDatas();
			int locked = sorted.FindIndex(x => x.Status == MantoStatus.Locked);
			return locked < 0 ? sorted : sorted.GetRange(0, locked + 1);
		}
	}

	public int ActivateMantoCount
	{
		get { return SortedMantoDatas().FindAll(x => x.Status == MantoStatus.Activate).Count; }
	}

	/// <summary>
	/// The activated mantos, by id.
	/// </summary>
	public List<MantoData> ActivatedMantoDatas
	{
		get { return SortedMantoDatas().FindAll(x => x.Status == MantoStatus.Activate); }
	}

	public static float CollectInterval
	{
		get { return Instance._config.floatValue("collectInterval"); }
	}

	/// <summary>
	/// The activated manto of the highest id (mantos are activated one after another); null when
	/// none is.
	/// </summary>
	public MantoData LastActivateMantoData
	{
		get
		{
			MantoData last = null;
			foreach (MantoData data in _mantoDatas.Values)
			{
				if (data.Status == MantoStatus.Activate && (last == null || data.config.Id > last.config.Id))
					last = data;
			}
			return last;
		}
	}

	protected override void OnInit()
	{
		_configRelativeURL = "manto.json";
		_tableName = "manto";
	}

	protected override void OnLoadConfig()
	{
		_mantoDatas.Clear();
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config"))
		{
			MantoData data = new MantoData();
			data.ReloadConfig(kvp.Value.toDictionary());
			_mantoDatas[kvp.Key.toInt()] = data;
		}
		_mileageRewardConfigs.Clear();
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("mileageReward"))
		{
			MantoMileageRewardConfig config = new MantoMileageRewardConfig();
			config.MantoId = kvp.Key.toInt();
			config.ReloadConfig(kvp.Value.toDictionary());
			_mileageRewardConfigs[config.MantoId] = config;
		}
	}

	protected override void OnLoadUserData()
	{
		foreach (KeyValuePair<string, object> kvp in _userData.dictionaryValue("main") ?? new Dictionary<string, object>())
		{
			MantoData data = GetCacheData(kvp.Key.toInt());
			if (data != null)
				data.ReloadData(kvp.Value.toDictionary());
		}
		_mileageRewardData.ReloadData(_userData.listValue("mileageReward"));
		NotificationCenter.Default.Post(MileageReload);
	}

	private List<MantoData> SortedMantoDatas()
	{
		List<MantoData> sorted = new List<MantoData>(_mantoDatas.Values);
		sorted.Sort((a, b) => a.id.CompareTo(b.id));
		return sorted;
	}

	/// <summary>
	/// Asks the server to unlock a locked manto whose level the player has reached, once the player
	/// holds its unlock cost; else the reason, and nothing is sent.
	/// </summary>
	public ServerErrorCode WebUnlock(int mantoId)
	{
		MantoData data = GetCacheData(mantoId);
		if (data == null || data.Status != MantoStatus.Locked)
		{
			return ServerErrorCode.ILLEGAL_MANTO_ID;
		}
		if (!DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("manto", mantoId.toString()))
		{
			return ServerErrorCode.UNLOCK_LEVEL_NOT_ENOUGH;
		}
		ServerErrorCode code = ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(data.config.UnlockCostId);
		if (code != ServerErrorCode.NO_ERROR)
		{
			return code;
		}
		WebSocketRequest request = new WebSocketRequest(WebSocketModuleManto, WebSocketActionUnlock, (req, response) => OnWebResult(UnlockResult, req, response));
		request.SetParams("mantoId", mantoId);
		request.RequestStart();
		return ServerErrorCode.NO_ERROR;
	}

	/// <summary>
	/// Asks the server to activate a manto whose unlock has finished; else UNLOCK_NOT_FINISH, and
	/// nothing is sent.
	/// </summary>
	public ServerErrorCode WebActivate(int mantoId)
	{
		MantoData data = GetCacheData(mantoId);
		if (data == null)
		{
			return ServerErrorCode.ILLEGAL_MANTO_ID;
		}
		if (data.Status != MantoStatus.Unlocked)
		{
			return ServerErrorCode.UNLOCK_NOT_FINISH;
		}
		WebSocketRequest request = new WebSocketRequest(WebSocketModuleManto, WebSocketActionActivate, (req, response) => OnWebResult(ActivateResult, req, response));
		request.SetParams("mantoId", mantoId);
		request.RequestStart();
		return ServerErrorCode.NO_ERROR;
	}

	/// <summary>
	/// Asks the server to collect what an activated manto has mined.
	/// </summary>
	public void WebCollect(int mantoId)
	{
		WebSocketRequest request = new WebSocketRequest(WebSocketModuleManto, WebSocketActionCollect, (req, response) => OnWebResult(CollectResult, req, response));
		request.SetParams("mantoId", mantoId);
		request.RequestStart();
	}

	/// <summary>
	/// Asks the server for a mileage reward whose mileage is reached and that is not claimed yet;
	/// else the reason, and nothing is sent.
	/// </summary>
	public ServerErrorCode WebClaimMileageReward(int mileageRewardId)
	{
		MileageRewardClaimData data = _mileageRewardData.ClaimDatas.Find(x => x.Id == mileageRewardId);
		if (data == null || data.Claimed)
		{
			return ServerErrorCode.MILEAGE_REWARD_HAS_CLAIM;
		}
		if (!data.Completed)
		{
			return ServerErrorCode.MILEAGE_REWARD_GOLD_NOT_UP_TO_MARK;
		}
		WebSocketRequest request = new WebSocketRequest(WebSocketModuleManto, WebSocketActionClaimMileageReward, (req, response) => OnWebResult(ClaimMileageRewardResult, req, response));
		request.SetParams("mileageRewardId", mileageRewardId);
		request.RequestStart();
		return ServerErrorCode.NO_ERROR;
	}

	private void OnWebResult(string notification, HTTPRequest request, HTTPMessage response)
	{
		if (response.ErrorCode == ServerErrorCode.NO_ERROR)
		{
			Dictionary<string, object> changeObject = response.Data.toDictionary().dictionaryValue("changeObject");
			ConfigHandler<ModuleManager>.Instance.SetObjects(changeObject);
		}
		NotificationCenter.Default.Post(notification, request, response);
	}

	/// <summary>
	/// The locked manto of the lowest id, the next to unlock; null when none is locked.
	/// </summary>
	public MantoData GetLockedMantoData()
	{
		return SortedMantoDatas().Find(x => x.Status == MantoStatus.Locked);
	}

	/// <summary>
	/// The activated manto of the lowest id that no foreman works on; null when each has one.
	/// </summary>
	public MantoData getFreeManto()
	{
		return ActivatedMantoDatas.Find(x => DataHandler<ForemanDataHandler>.Instance.GetForemanByMantoId(x.id) == null);
	}

	/// <summary>
	/// The manto's data; null for an id not configured.
	/// </summary>
	public MantoData GetCacheData(int mantoId)
	{
		return _mantoDatas.objectValue(mantoId);
	}

	/// <summary>
	/// A step of the mantos' mileage rewards (step ids run on across the mantos): the gold it needs
	/// and its reward.
	/// </summary>
	public MileageRewardConfig GetMileageRewardConfig(int mileageRewardId)
	{
		foreach (MantoMileageRewardConfig config in _mileageRewardConfigs.Values)
		{
			MileageRewardConfig reward = config.GetRewardConfig(mileageRewardId);
			if (reward != null)
				return reward;
		}
		return null;
	}

	public MantoConfig GetCacheConfig(int mantoId)
	{
		return GetCacheData(mantoId).config;
	}
}

using System.Collections.Generic;
using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// The player's fuse slots, the "fuseSlot" table: {"main": {id: {id, status}}}. FuseSlot/addComplex
/// starts a complex in an empty slot; its answer is posted as AddComplexResult (source the request,
/// info the answer). FuseSlot/unlock unlocks a locked slot; its answer is posted as
/// UnlockFuseSlotResult.
/// </summary>
public class FuseSlotDataHandler : DataHandler<FuseSlotDataHandler>
{
	public const string WebSocketModuleFuseSlot = "FuseSlot";

	public const string WebSocketActionAddComplex = "addComplex";

	public const string AddComplexResult = "AddComplexResult";

	public const string WebSocketActionUnlock = "unlock";

	public const string UnlockResult = "UnlockFuseSlotResult";

	public Dictionary<int, FuseSlotData> fuseSlotDatas { get; private set; }

	protected override void OnInit()
	{
		fuseSlotDatas = new Dictionary<int, FuseSlotData>();
		_tableName = "fuseSlot";
	}

	protected override void OnLoadUserData()
	{
		foreach (KeyValuePair<string, object> kvp in _userData.dictionaryValue("main") ?? new Dictionary<string, object>())
		{
			FuseSlotData data = fuseSlotDatas.objectValue(kvp.Key.toInt());
			if (data == null)
			{
				data = new FuseSlotData();
				fuseSlotDatas[kvp.Key.toInt()] = data;
			}
			data.ReloadData(kvp.Value.toDictionary());
		}
	}

	/// <summary>
	/// The slots, by id.
	/// </summary>
	public List<FuseSlotData> GetSlotShowList()
	{
		List<FuseSlotData> list = new List<FuseSlotData>(fuseSlotDatas.Values);
		list.Sort((a, b) => a.Id.CompareTo(b.Id));
		return list;
	}

	/// <summary>
	/// Asks the server to make the complex in an empty slot, once the player's level has reached
	/// it, the player holds its cost and a slot is empty; else the reason, and nothing is sent.
	/// </summary>
	public ServerErrorCode WebAddComplex(int complexId)
	{
		ComplexConfig config = DataHandler<ComplexDataHandler>.Instance.GetConfigData(complexId);
		if (config == null)
		{
			return ServerErrorCode.ILLEGAL_COMPLEX_ID;
		}
		if (DataHandler<UserDataHandler>.Instance.GameUserData.userLevel < config.UnlockUserLevel)
		{
			return ServerErrorCode.COMPLEX_IS_NOT_UNLOCK;
		}
		if (ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(config.CostId) != ServerErrorCode.NO_ERROR)
		{
			return ServerErrorCode.COMPLEX_NOT_ENOUGH;
		}
		if (!new List<FuseSlotData>(fuseSlotDatas.Values).Exists(x => x.Status == FuseSlotStatus.Empty))
		{
			return ServerErrorCode.FUSESlOT_INSUFFICIENT;
		}
		WebSocketRequest request = new WebSocketRequest(WebSocketModuleFuseSlot, WebSocketActionAddComplex, (req, response) => OnWebResult(AddComplexResult, req, response));
		request.SetParams("complexId", complexId);
		request.RequestStart();
		return ServerErrorCode.NO_ERROR;
	}

	/// <summary>
	/// Asks the server to unlock the slot, once it is locked; else the reason, and nothing is sent.
	/// </summary>
	public ServerErrorCode WebUnlock(int slotId)
	{
		FuseSlotData data = fuseSlotDatas.objectValue(slotId);
		if (data == null)
		{
			return ServerErrorCode.ILLEGAL_FUSESlOT_ID;
		}
		if (data.Status != FuseSlotStatus.Locked)
		{
			return ServerErrorCode.FUSESlOT_IS_UNLOCK;
		}
		WebSocketRequest request = new WebSocketRequest(WebSocketModuleFuseSlot, WebSocketActionUnlock, (req, response) => OnWebResult(UnlockResult, req, response));
		request.SetParams("fuseSlotId", slotId);
		request.RequestStart();
		return ServerErrorCode.NO_ERROR;
	}

	private void OnWebResult(string notification, HTTPRequest request, HTTPMessage response)
	{
		if (response.ErrorCode == ServerErrorCode.NO_ERROR)
		{
			ConfigHandler<ModuleManager>.Instance.SetObjects(response.Data.toDictionary().dictionaryValue("changeObject"));
		}
		NotificationCenter.Default.Post(notification, request, response);
	}
}

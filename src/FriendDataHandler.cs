using System.Collections.Generic;
using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// The player's friends: config friend.json, the "friend" table {"main": {hasNewFriendRequest},
/// "friendList": [players with time], "requestList": [players asking, with time]}. New requests
/// queue the friend request popup once a run. Marking the requests seen and accepting them go to
/// the server's Friend module; the answer's changeObject is applied and ConfirmFriendResult is
/// posted with the request and the answer. PlayerSummaryResult is posted when the table changes.
/// </summary>
public class FriendDataHandler : DataHandler<FriendDataHandler>
{
	public const string WebSocketModuleFriend = "Friend";
	public const string WebSocketActionUpdateNewFriendStatus = "updateNewFriendStatus";
	public const string WebSocketActionConfirmFriend = "confirmFriend";

	public const string ConfirmFriendResult = "ConfirmFriendResult";
	public const string PlayerSummaryResult = "PlayerSummaryResult";

	public FriendConfig FriendConfig { get; private set; }

	public List<FriendData> FriendDatas { get; private set; }

	public List<FriendData> RequestDatas { get; private set; }

	/// <summary>
	/// The friend request window was shown for the new requests.
	/// </summary>
	public bool isShowFriendWindow { get; set; }

	public bool hasNewFriendRequest
	{
		get { return _userData.dictionaryValue("main").boolValue("hasNewFriendRequest"); }
	}

	protected override void OnInit()
	{
		_configRelativeURL = "friend.json";
		_tableName = "friend";
		FriendDatas = new List<FriendData>();
		RequestDatas = new List<FriendData>();
	}

	protected override void OnLoadConfig()
	{
		FriendConfig = new FriendConfig(_config);
	}

	protected override void OnLoadUserData()
	{
		FriendDatas = ToFriendDatas(_userData.listValue("friendList"));
		RequestDatas = ToFriendDatas(_userData.listValue("requestList"));
		if (hasNewFriendRequest && !isShowFriendWindow && RequestDatas.Count > 0)
		{
			SingletonData<PopupManager>.Instance.AddPopupOption(PopupNodeOption.FriendRequest);
		}
		NotificationCenter.Default.Post(PlayerSummaryResult);
	}

	private static List<FriendData> ToFriendDatas(List<object> records)
	{
		List<FriendData> datas = new List<FriendData>();
		if (records != null)
		{
			foreach (object record in records)
			{
				FriendData data = new FriendData();
				data.ReloadData(record.toDictionary());
				datas.Add(data);
			}
		}
		return datas;
	}

	/// <summary>
	/// The friend with that user id, or null.
	/// </summary>
	public FriendData GetCacheData(int userId)
	{
		return FriendDatas.Find(x => x.userId == userId);
	}

	public void WebUpdateNewFriendStatus()
	{
		WebSocketRequest request = new WebSocketRequest(WebSocketModuleFriend, WebSocketActionUpdateNewFriendStatus, OnWebUpdateNewFriendStatus);
		request.RequestStart();
	}

	private void OnWebUpdateNewFriendStatus(HTTPRequest request, HTTPMessage response)
	{
		if (response.ErrorCode == ServerErrorCode.NO_ERROR)
		{
			ModuleManager.Instance.SetObjects(response.Data.toDictionary().dictionaryValue("changeObject"));
		}
	}

	/// <summary>
	/// Accepts the requests of these players; refused at once when the player has Max friends.
	/// </summary>
	public ServerErrorCode WebConfirmFriend(List<int> userIds)
	{
		if (FriendDatas.Count >= FriendConfig.Max)
		{
			return ServerErrorCode.FRIEND_NUM_IS_MAX;
		}
		WebSocketRequest request = new WebSocketRequest(WebSocketModuleFriend, WebSocketActionConfirmFriend, OnWebConfirmFriend);
		request.SetParams("friendIds", userIds);
		request.RequestStart();
		return ServerErrorCode.NO_ERROR;
	}

	private void OnWebConfirmFriend(HTTPRequest request, HTTPMessage response)
	{
		if (response.ErrorCode == ServerErrorCode.NO_ERROR)
		{
			ModuleManager.Instance.SetObjects(response.Data.toDictionary().dictionaryValue("changeObject"));
		}
		NotificationCenter.Default.Post(ConfirmFriendResult, request, response);
	}
}

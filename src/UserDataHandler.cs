using System.Collections.Generic;
using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// The player's own record: the "user" table, {"main": {userId, hashId, userName, avatar,
/// userLevel, cup}}, kept on the device so the next start knows who logs in. Until a record is held
/// GameUserData is empty: userId 0, a device that has not logged in.
/// </summary>
public class UserDataHandler : DataHandler<UserDataHandler>
{
	public const string DataReload = "UserDataReload";

	public const string InviteCodeResult = "UserInviteCodeResult";

	public const string WebSocketModuleUser = "User";

	public const string WebSocketActionLogin = "login";

	public const string WebSocketActionGetInviteCodeReward = "getInviteCodeReward";

	public GameUserData GameUserData { get; private set; }

	/// <summary>
	/// Chest unlocks sped up by ads in this run.
	/// </summary>
	public int ChestAdSpeedUpCount { get; set; }

	protected override void OnInit()
	{
		_tableName = "user";
		GameUserData = new GameUserData();
	}

	protected override void OnLoadUserData()
	{
		GameUserData = new GameUserData();
		GameUserData.ReloadData(_userData.dictionaryValue("main"));
		NotificationCenter.Default.Post(DataReload, null, GameUserData);
	}

	/// <summary>
	/// Logs in with the given params; the answer's changeObject holds every table of the player,
	/// which ModuleManager hands to each handler; then the guides' triggers are made. The busy
	/// indicator shows only when asked.
	/// </summary>
	public void WebLogin(Dictionary<string, object> loginParams, bool showIndicator)
	{
		WebSocketRequest request = new WebSocketRequest(WebSocketModuleUser, WebSocketActionLogin, WebLoginHandler);
		request.IndicatorType = showIndicator ? ActivityIndicatorType.Show : ActivityIndicatorType.None;
		request.SetUserIdAsParam = false;
		foreach (KeyValuePair<string, object> kvp in loginParams)
			request.SetParams(kvp.Key, kvp.Value);
		request.RequestStart();
	}

	private void WebLoginHandler(HTTPRequest request, HTTPMessage response)
	{
		if (response.ErrorCode != ServerErrorCode.NO_ERROR)
			return;
		ModuleManager.Instance.SetObjects(response.Data.toDictionary().dictionaryValue("changeObject"));
		DataHandler<GuideDataHandler>.Instance.ReloadTriggers();
		DataHandler<LeagueRankDataHandler>.Instance.HandlerLeagueRank(response.Data.toDictionary().dictionaryValue("changeObject"));
		if (GameUserData != null)
			DataHandler<StatisticDataHandler>.Instance.LogLoginEvent(request.Params.stringValue("platformId"), GameUserData.userId);
	}

	/// <summary>
	/// Claims the reward for entering another player's invite code.
	/// </summary>
	public void WebGetInviteCodeReward(string inviteCode)
	{
		WebSocketRequest request = new WebSocketRequest(WebSocketModuleUser, WebSocketActionGetInviteCodeReward, WebGetInviteCodeRewardHandler);
		request.SetParams("inviteCode", inviteCode);
		request.RequestStart();
	}

	private void WebGetInviteCodeRewardHandler(HTTPRequest request, HTTPMessage response)
	{
		if (response.ErrorCode != ServerErrorCode.NO_ERROR)
			return;
		ModuleManager.Instance.SetObjects(response.Data.toDictionary().dictionaryValue("changeObject"));
		NotificationCenter.Default.Post(InviteCodeResult, request, response);
	}
}

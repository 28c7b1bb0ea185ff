/*
 * Reports one-off usage counters to the server's Statistic add action, over WebSocket or HTTP,
 * with the error popup and activity indicator off. Both senders route the reply to
 * StatisticAddHandler. On success it stores the key as 1 in PlayerPrefs. CheckStatisticWithKey
 * sends over HTTP only while that stored value is 0, so a key is reported until one send succeeds.
 * A failure only logs a warning and leaves the value at 0, so a later check sends again.
 */
using UnityEngine;
using System.Collections.Generic;
using GameHTTP;

internal sealed class StatisticDataHander : ConfigHandler<StatisticDataHander>
{
    public const string WebSocketModuleStatistic = "Statistic";
    public const string WebSocketActionAdd = "add";
    public const string Statistic_finishAdCount = "finishAdCount";
    public const string Statistic_fbFollowCount = "fbFollowCount"; // 追蹤Facebook人數
    public const string Statistic_fbShareCount = "fbShareCount"; // 試玩結束後分享次數
    public const string Statistic_insFollowCount = "insFollowCount"; // 追蹤Instagram人數
    public const string Statistic_activationCount = "activationCount"; // 被觸發次數
    public const string Statistic_fbLikeCount = "fbLikeCount"; // 試玩結束後按Like次數

    public const string Statistic_finishUnityCount = "finishUnityCount"; // unity 教學頁下載次數

    public const string Statistic_loginViewCount = "loginViewCount";
    public const string Statistic_clickFbLoginCount = "clickFbLoginCount";
    public const string Statistic_clickGuestLoginCount = "clickGuestLoginCount";
    public const string Statistic_fbLoginSuccessCount = "fbLoginSuccessCount";
    public const string Statistic_guestLoginSuccessCount = "guestLoginSuccessCount";

    public const string Statistic_userClickStoreCount = "userClickStoreCount";

    public const string Statistic_userClickStoreBuyCount = "userClickStoreBuyCount";

    protected override void OnInit()
    {
        
    }

	/// <summary>
	/// transferUserId is passed on as SetUserIdAsParam. param is serialized to one JSON string and
	/// sent under a single key.
	/// </summary>
	public void WebStatisticAdd(bool transferUserId, string key, Dictionary<string, object> param = null) {
		WebSocketRequest request = new WebSocketRequest(
			StatisticDataHander.WebSocketModuleStatistic,
			StatisticDataHander.WebSocketActionAdd,
			StatisticAddHandler);

		request.PopupType = ErrorPopupType.None;
        request.IndicatorType = ActivityIndicatorType.None;
		request.SetParams("statisticKey", key);
		if(param != null) {
			request.SetParams("param", JsonParse.SerializeObject(param));
		}
		request.SetUserIdAsParam = transferUserId;
		request.RequestStart();
	}
	
	/// <summary>
	/// Same request as WebStatisticAdd, but sent as an HTTPRequest with the same module and action
	/// names.
	/// </summary>
	public void WebHttpStatisticAdd(bool transferUserId, string key, Dictionary<string, object> param = null)
	{
		HTTPRequest request = new HTTPRequest(
			StatisticDataHander.WebSocketModuleStatistic,
			StatisticDataHander.WebSocketActionAdd,
			StatisticAddHandler);

		request.PopupType = ErrorPopupType.None;
		request.IndicatorType = ActivityIndicatorType.None;
		request.SetParams("statisticKey", key);
		if(param != null) {
			request.SetParams("param", JsonParse.SerializeObject(param));
		}
		request.SetUserIdAsParam = transferUserId;
		request.RequestStart();
	}

	public void StatisticAddHandler(HTTPRequest request, HTTPMessage response) {
		if(response.ErrorCode != ServerErrorCode.NO_ERROR) {
			Debug.LogWarningFormat("Statistic.add error, ret={0}, key={1}", response.ErrorCode, request.Params.stringValue("statisticKey"));
			return;
		}
		// The key is read back from the request's own params, and the stored 1 marks it as already
		// reported.
		PlayerPrefs.SetInt(request.Params.stringValue("statisticKey"), 1);
		PlayerPrefs.Save();
	}

    public void CheckStatisticWithKey(string key)
    {
        // PlayerPrefs.GetInt returns 0 for a key that was never set, so keys that were never
        // reported are sent.
        if (PlayerPrefs.GetInt(key) == 0)
        {
            ConfigHandler<StatisticDataHander>.Instance.WebHttpStatisticAdd(false, key);
        }
    }
}

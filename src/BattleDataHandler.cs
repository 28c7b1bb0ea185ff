using System.Collections.Generic;
using GameLib.Service;
using GameLib.NotificationCenter;
using GameHTTP;

/// <summary>
/// The player's battles: the start request of an arena battle, and the cups the last battle won or
/// lost (ResultCup), which the arena shows as a league rank-up until the player taps it away.
/// The start's answer names the battle: {"battle": {modeType (BattleModeType), "self" and "enemy":
/// {"user": player record, "foreman": [foreman records]}}}.
/// </summary>
public class BattleDataHandler : DataHandler<BattleDataHandler>
{
	public const string WebSocketModuleBattle = "Battle";
	public const string WebSocketActionBattleBegin = "battleBegin";
	public const string BattleBeginResult = "BattleBeginResult";

	public int ResultCup { get; set; }

	public Dictionary<string, object> BattleData { get; private set; }

	/// <summary>
	/// Asks the server to start a battle of the mode being prepared; the answer posts
	/// BattleBeginResult.
	/// </summary>
	public void WebBattleBegin()
	{
		var request = new WebSocketRequest(WebSocketModuleBattle, WebSocketActionBattleBegin, WebBattleBeginHandler);
		request.SetParams("modeType", DataHandler<BattlePrepareDataHandler>.Instance.BattleModeType);
		request.RequestStart();
	}

	private void WebBattleBeginHandler(HTTPRequest request, HTTPMessage response)
	{
		if (response.ErrorCode == ServerErrorCode.NO_ERROR)
		{
			var data = response.Data.toDictionary();
			ModuleManager.Instance.SetObjects(DictionaryConvert.dictionaryValue<string, object>(data, Key.ChangeObject));
			BattleData = data.dictionaryValue("battle");
		}

		NotificationCenter.Default.Post(BattleBeginResult, request, response);
	}

	/// <summary>
	/// A new battle starts: the last battle's cups are shown no more.
	/// </summary>
	public void BattleBegin()
	{
		ResultCup = 0;
	}
}

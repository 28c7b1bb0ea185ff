/*
 * Exercises the request layer against the in-process test server: a WebSocketRequest or
 * HTTPRequest is given its module, action and params, started, and the engine is advanced with
 * Engine.Frame or Engine.Tick before the test reads Server.Instance.Requests and the answer passed
 * to the callback. The constructor sets the server URLs, loads the test player and calls
 * WebSocketManager.Instance.Clean, and Dispose calls Clean again. Each test that adds handlers to
 * the manager's events removes them before its asserts. Error answers are queued on the server
 * with AnswerError before the matching requests start.
 */
using System;
using System.Collections.Generic;
using GameHTTP;
using GameServer;
using UnityEngine;
using Xunit;

public class ServerLinkTests : IDisposable
{
	public ServerLinkTests()
	{
		CommonConfig.InitServerUrl();
		TestGame.LoadPlayer();
		WebSocketManager.Instance.Clean();
	}

	public void Dispose()
	{
		WebSocketManager.Instance.Clean();
	}

	[Fact]
	public void WebSocketRequestReachesTheServerAndItsAnswerComesOnALaterFrame()
	{
		// Supplies the id that the server should see as the userId param, checked below as 20002L.
		Func<int> userId = () => 20002;
		WebSocketManager.Instance.GetUserIdEvent += userId;
		HTTPMessage answer = null;
		var request = new WebSocketRequest("Chest", "openChest", (req, res) => answer = res);
		request.SetParams("slotId", 2);
		request.RequestStart();
		Engine.Frame(Engine.FrameTime);
		WebSocketManager.Instance.GetUserIdEvent -= userId;

		ServerRequest sent = Server.Instance.Requests[0];
		Assert.Equal("Chest", sent.Module);
		Assert.Equal("openChest", sent.Action);
		// Ints set with SetParams are read back on the server side as long values, hence 2L and
		// 20002L.
		Assert.Equal(2L, sent.Params["slotId"]);
		Assert.Equal(20002L, sent.Params["userId"]);
		Assert.Null(answer);

		Engine.Frame(Engine.FrameTime);

		Assert.IsType<WebSocketMessage>(answer);
		Assert.Equal(ServerErrorCode.NO_ERROR, answer.ErrorCode);
		Assert.Equal(7L, ((Dictionary<string, object>)answer.Data)["chestId"]);
	}

	[Fact]
	public void HttpRequestAnswersAsHttpMessageAndCanLeaveTheUserIdOut()
	{
		HTTPMessage answer = null;
		var request = new HTTPRequest("Statistic", "add", (req, res) => answer = res);
		request.SetParams("statisticKey", "clickFbLoginCount");
		request.SetUserIdAsParam = false;
		request.RequestStart();
		Assert.Null(answer);

		// The HTTP answer is null right after RequestStart and arrives only after this tick.
		Engine.Tick(0.1f);

		Assert.False(Server.Instance.Requests[0].Params.ContainsKey("userId"));
		Assert.Equal("clickFbLoginCount", Server.Instance.Requests[0].Params["statisticKey"]);
		// An HTTP answer is an HTTPMessage but not the WebSocketMessage subtype that WebSocket
		// answers use.
		Assert.IsNotType<WebSocketMessage>(answer);
		Assert.Equal(ServerErrorCode.NO_ERROR, answer.ErrorCode);
	}

	[Fact]
	public void ErrorAnswersReachTheCallbackAndRaiseTheEventThatTheirCodeOrPopupTypeSays()
	{
		var raised = new List<string>();
		// Records "code popupType" for each ResponseErrorEvent, so the default popup type shows up
		// in the expected "OBJECT_NOT_ENOUGH Confirm".
		Action<string, ServerErrorCode, ErrorPopupType, bool, OnRestart> onError = (title, code, popup, useFloat, restart) => raised.Add(code + " " + popup);
		Action onNewVersion = () => raised.Add("new version");
		Action<int> onMaintenance = restoreTime => raised.Add("maintenance");
		WebSocketManager.Instance.ResponseErrorEvent += onError;
		WebSocketManager.Instance.NewAppVersionEvent += onNewVersion;
		WebSocketManager.Instance.MaintanceEvent += onMaintenance;
		// Queues error answers per module and action; the four requests below receive them in one
		// tick.
		Server.Instance.AnswerError("Chest", "openChest", (int)ServerErrorCode.OBJECT_NOT_ENOUGH);
		Server.Instance.AnswerError("Prop", "buyProp", (int)ServerErrorCode.ERROR_APP_VERSION);
		Server.Instance.AnswerError("Item", "useItem", (int)ServerErrorCode.SERVER_MAINTENANCE);
		var codes = new List<ServerErrorCode>();
		OnResponse callback = (req, res) => codes.Add(res.ErrorCode);

		new WebSocketRequest("Chest", "openChest", callback).RequestStart();
		var quiet = new WebSocketRequest("Chest", "openChest", callback);
		// PopupType None keeps this second OBJECT_NOT_ENOUGH answer from raising
		// ResponseErrorEvent, so raised holds one such entry while the callback saw two.
		quiet.PopupType = ErrorPopupType.None;
		quiet.RequestStart();
		new WebSocketRequest("Prop", "buyProp", callback).RequestStart();
		new WebSocketRequest("Item", "useItem", callback).RequestStart();
		Engine.Tick(0.1f);
		WebSocketManager.Instance.ResponseErrorEvent -= onError;
		WebSocketManager.Instance.NewAppVersionEvent -= onNewVersion;
		WebSocketManager.Instance.MaintanceEvent -= onMaintenance;

		Assert.Equal(new[] { ServerErrorCode.OBJECT_NOT_ENOUGH, ServerErrorCode.OBJECT_NOT_ENOUGH, ServerErrorCode.ERROR_APP_VERSION, ServerErrorCode.SERVER_MAINTENANCE }, codes);
		// App-version and maintenance codes raise their own events instead of ResponseErrorEvent,
		// so four callbacks give three raised entries.
		Assert.Equal(new[] { "OBJECT_NOT_ENOUGH Confirm", "new version", "maintenance" }, raised);
	}

	[Fact]
	public void ServerTimeComesFromTheAnswersAndAdvancesWithTheClock()
	{
		// A null callback is accepted; the answer still sets the server time.
		new WebSocketRequest("Chest", "openChest", null).RequestStart();
		Engine.Tick(0.1f);
		// After one answer the time lies in 1000000..1000001; after ten more seconds of engine
		// time it lies in 1000010..1000011. ZeroTimeStamp is 86400 × 12 = 1036800, twelve days in
		// seconds.
		Assert.InRange(NTPManger.Instance.time, 1000000, 1000001);

		Engine.Tick(10f);

		Assert.InRange(NTPManger.Instance.time, 1000010, 1000011);
		Assert.Equal(86400 * 12, NTPManger.Instance.ZeroTimeStamp);
	}

	[Fact]
	public void ServerPushReachesDispatchMessageEvent()
	{
		// Counts calls of GetTokenEvent; one request and one push must give exactly one.
		WebSocketManager.Instance.GetTokenEvent += Connected;
		Dictionary<string, object> pushed = null;
		Action<Dictionary<string, object>> onPush = message => pushed = message;
		WebSocketManager.Instance.DispatchMessageEvent += onPush;
		new WebSocketRequest("Chest", "openChest", null).RequestStart();
		Engine.Tick(0.1f);

		// A server-initiated message is delivered on the next tick as a dictionary whose "module"
		// key holds "Message".
		Server.Instance.Push("Message", "receive", new Dictionary<string, object> { {"messageId", 3} });
		Engine.Tick(0.1f);
		WebSocketManager.Instance.DispatchMessageEvent -= onPush;
		WebSocketManager.Instance.GetTokenEvent -= Connected;

		Assert.Equal("Message", pushed["module"]);
		Assert.Equal(1, connects);
	}

	/// <summary>
	/// Incremented only by Connected.
	/// </summary>
	int connects;

	void Connected()
	{
		connects++;
	}
}

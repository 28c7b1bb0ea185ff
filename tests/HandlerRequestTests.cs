/*
 * Tests user, questionnaire, bounty and steal handlers against the recorded server. The
 * constructor loads the test player, empties the questionnaire and steal tables and reloads the
 * user table before it listens for four result notifications. Each test calls a Web method, ticks
 * so the request goes out and its answer comes back, and then checks Server.Instance.Requests, the
 * handlers' data and posted. Dispose drops the listeners and cleans the socket manager again.
 */
using System;
using System.Collections.Generic;
using GameHTTP;
using GameLib.NotificationCenter;
using GameServer;
using UnityEngine;
using Xunit;
using static TestGame;

public class HandlerRequestTests : IDisposable
{
	/// <summary>
	/// Names of the reload and result notifications received, in order.
	/// </summary>
	readonly List<string> posted = new List<string>();

	public HandlerRequestTests()
	{
		CommonConfig.InitServerUrl();
		TestGame.LoadPlayer();
		// The socket manager is cleaned here and in Dispose, so each test starts and ends with it
		// cleared.
		WebSocketManager.Instance.Clean();
		// Empty tables make IsPostAnswer(2) start false, and any steal data must come from the
		// login.
		DataHandler<QuestionnaireDataHandler>.Instance.SetSyncData(Json("{\"main\": {}}"));
		DataHandler<StealDataHandler>.Instance.SetSyncData(Json("{\"main\": {}}"));
		// Made before listening: a new handler reads the table saved on the device and posts its reload.
		DataHandler<UserDataHandler>.Instance.ReloadUserData();
		foreach (string name in new[] { UserDataHandler.DataReload, UserDataHandler.InviteCodeResult, QuestionnaireNotification.PostAnswerResults, BountyNotification.CollectResult })
			NotificationCenter.Default.Register(name, this, msg => posted.Add(msg.Name));
	}

	public void Dispose()
	{
		NotificationCenter.Default.RemoveRegister(this);
		WebSocketManager.Instance.Clean();
	}

	[Fact]
	public void LoginHandsEachTableOfThePlayerToItsHandler()
	{
		// The user id is given as an int and read back from the request as a long.
		DataHandler<UserDataHandler>.Instance.WebLogin(new Dictionary<string, object> { {"userId", 20002} }, false);
		Engine.Tick(0.1f);

		ServerRequest sent = Server.Instance.Requests[0];
		Assert.Equal("User/login", sent.Module + "/" + sent.Action);
		Assert.Equal(20002L, sent.Params["userId"]);
		Assert.Equal("Tester", DataHandler<UserDataHandler>.Instance.GameUserData.userName);
		Assert.Equal(120, DataHandler<UserDataHandler>.Instance.GameUserData.cup);
		Assert.True(DataHandler<QuestionnaireDataHandler>.Instance.IsPostAnswer(1));
		// The steal data for user 30003, with a stealCount of 2, comes from the test player's
		// login answer.
		Assert.Equal(2L, DataHandler<StealDataHandler>.Instance.GetCacheData(30003).Data["stealCount"]);
		Assert.Contains(UserDataHandler.DataReload, posted);
	}

	[Fact]
	public void PostedAnswerIsSentAndItsRewardFlagComesBackFromTheChangeObject()
	{
		Assert.False(DataHandler<QuestionnaireDataHandler>.Instance.IsPostAnswer(2));

		DataHandler<QuestionnaireDataHandler>.Instance.WebPostAnswer(2, 3, 0, "more");
		Engine.Tick(0.1f);

		ServerRequest sent = Server.Instance.Requests[0];
		Assert.Equal("Questionnaire/postAnswer", sent.Module + "/" + sent.Action);
		Assert.Equal(2L, sent.Params["questionnaireId"]);
		// allAnswer goes out as a JSON string; the answer is read through ToInt64 because it comes
		// back from the parse as a number.
		Dictionary<string, object> answer = Json((string)sent.Params["allAnswer"]);
		Assert.Equal(3L, Convert.ToInt64(answer["answer"]));
		Assert.Equal("more", answer["btreeAnswer"]);
		Assert.True(DataHandler<QuestionnaireDataHandler>.Instance.IsPostAnswer(2));
		Assert.Equal(new[] { QuestionnaireNotification.PostAnswerResults }, posted);
	}

	[Fact]
	public void ErrorAnswerLeavesTheQuestionnaireUnansweredAndPostsNoResult()
	{
		var errors = new List<ServerErrorCode>();
		// Collects the error codes that the socket manager reports.
		Action<string, ServerErrorCode, ErrorPopupType, bool, OnRestart> onError = (title, code, popup, useFloat, restart) => errors.Add(code);
		WebSocketManager.Instance.ResponseErrorEvent += onError;
		// Makes the next postAnswer fail with OBJECT_NOT_ENOUGH.
		Server.Instance.AnswerError("Questionnaire", "postAnswer", (int)ServerErrorCode.OBJECT_NOT_ENOUGH);

		DataHandler<QuestionnaireDataHandler>.Instance.WebPostAnswer(2, 3);
		Engine.Tick(0.1f);
		// Unsubscribed before the asserts, so a failing assert can't leave the handler attached.
		WebSocketManager.Instance.ResponseErrorEvent -= onError;

		Assert.Equal(new[] { ServerErrorCode.OBJECT_NOT_ENOUGH }, errors);
		Assert.False(DataHandler<QuestionnaireDataHandler>.Instance.IsPostAnswer(2));
		Assert.Empty(posted);
	}

	[Fact]
	public void InviteCodeIsSentAndItsResultPosted()
	{
		DataHandler<UserDataHandler>.Instance.WebGetInviteCodeReward("ABC123");
		Engine.Tick(0.1f);

		Assert.Equal("ABC123", Server.Instance.Requests[0].Params["inviteCode"]);
		Assert.Equal(new[] { UserDataHandler.InviteCodeResult }, posted);
	}

	[Fact]
	public void BountyIsCollectedOnlyOnceItsProgressIsDone()
	{
		long now = NTPManger.Instance.time;
		// A progress of 3 isn't done: WebCollect returns BOUNTY_NOT_FINISH at once and sends
		// nothing.
		DataHandler<BountyDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"1\": {\"id\": 1, \"progressCount\": 3, \"openTime\": 0}}}"));

		Assert.Equal(ServerErrorCode.BOUNTY_NOT_FINISH, DataHandler<BountyDataHandler>.Instance.WebCollect(1));
		Engine.Tick(0.1f);
		Assert.Empty(Server.Instance.Requests);

		DataHandler<BountyDataHandler>.Instance.SetCacheData(Json("{\"main\": {\"1\": {\"progressCount\": 10}}}"));
		Assert.Equal(ServerErrorCode.NO_ERROR, DataHandler<BountyDataHandler>.Instance.WebCollect(1));
		Engine.Tick(0.1f);

		Assert.Equal("Bounty/collect", Server.Instance.Requests[0].Module + "/" + Server.Instance.Requests[0].Action);
		Assert.Equal(1L, Server.Instance.Requests[0].Params["bountyId"]);
		Assert.Equal(new[] { BountyNotification.CollectResult }, posted);

		// An openTime 600 seconds ahead puts the bounty in Cooldown and schedules a local
		// notification under its id.
		DataHandler<BountyDataHandler>.Instance.SetCacheData(Json("{\"main\": {\"1\": {\"progressCount\": 0, \"openTime\": " + (now + 600) + "}}}"));
		Assert.Equal(BountyStatus.Cooldown, DataHandler<BountyDataHandler>.Instance.GetBountyStatus(1));
		Assert.True(LocalNotifications.LocalNotificationCenter.Scheduled.ContainsKey(1));
	}
}

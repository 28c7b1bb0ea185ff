/*
 * Drives the booted game through its start and its handling of server errors. xUnit builds a new
 * instance for each test, so the constructor loads the player and boots before every test, and
 * Dispose stops the game after it. Each test therefore begins on a freshly logged-in main screen.
 * A test then queues an error answer or pushes a change on the server, ticks the engine so the
 * answer is delivered, and reads the popup manager, the stage and the main screen's labels.
 */
using System;
using System.Collections.Generic;
using CommonUI;
using EducationUI;
using FairyGUI;
using GameHTTP;
using GameLib.NotificationCenter;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>
/// The game as the program starts it: on a device that played before, the start runs, the first
/// scene loads and logs in with the saved user, and the main screen shows the player.
/// </summary>
public class StartTests : IDisposable
{
	public StartTests()
	{
		// Loading comes first because Boot syncs the user from the loaded player's user table.
		TestGame.LoadPlayer();
		TestGame.Boot();
	}

	public void Dispose()
	{
		NotificationCenter.Default.RemoveRegister(this);
		TestGame.Stop();
	}

	[Fact]
	public void StartLogsInWithTheSavedUserAndTheMainScreenShowsThePlayerAndWhatTheServerPushes()
	{
		// The boot's tick sent exactly one request, the login; Single fails on zero requests or on
		// more than one.
		ServerRequest login = Assert.Single(Server.Instance.Requests);
		Assert.Equal("User/login", login.Module + "/" + login.Action);
		Assert.Equal(20002L, login.Params["userId"]);
		EducationNode main = EducationNode.educationNode;
		Assert.Same(main, GRoot.inst.GetChildAt(0));
		Assert.Equal("manto", main.page.selectedPage);
		Assert.Equal("Tester", main.statusNode.userName.text);
		Assert.Equal("3", main.statusNode.expNode.levelLabel.text);
		Assert.Equal("70", main.statusNode.expNode.expCount.text);
		// The test player holds 2500 gold, which the label shows in thousands as 2.5K.
		Assert.Equal("2.5K", main.statusNode.gold.count.text);
		Assert.Equal("40", main.statusNode.dollar.count.text);

		// Sets resource 2, the one shown as dollars, from 40 to 75; the push only reaches the
		// label on the next tick.
		Server.Instance.Push("Resource", "change", new Dictionary<string, object>
		{
			{"changeObject", new Dictionary<string, object> {{"resource", new Dictionary<string, object> {{"main", new Dictionary<string, object> {{"2", new Dictionary<string, object> {{"count", 75}}}}}}}}}
		});
		Engine.Tick(0.1f);

		Assert.Equal("75", main.statusNode.dollar.count.text);
	}

	[Fact]
	public void ServerErrorShowsTheTextOfItsCodeAndOkLeavesTheMainScreen()
	{
		Server.Instance.AnswerError("Questionnaire", "postAnswer", (int)ServerErrorCode.ITEM_NOT_ENOUGH);

		DataHandler<QuestionnaireDataHandler>.Instance.WebPostAnswer(2, 3);
		Engine.Tick(0.1f);

		SimpleAlertWindow alert = Assert.IsType<SimpleAlertWindow>(PopupManager.Instance.GetTopWindow());
		Assert.Equal("Not enough items!", ((AlertPopupWindow)alert.MainNode).contentLabel.text);
		alert.ConfirmButton.onClick.Call();
		Assert.Null(PopupManager.Instance.GetTopWindow());
		Assert.NotNull(EducationNode.educationNode);
	}

	[Fact]
	public void RestartErrorLogsInAgainOnOk()
	{
		Server.Instance.AnswerError("Questionnaire", "postAnswer", (int)ServerErrorCode.REDIS_KEY_NOT_IDENTIFY);
		var request = new WebSocketRequest("Questionnaire", "postAnswer", null);
		// Built directly rather than through a data handler, so its popup type can be set to
		// Restart before it starts.
		request.PopupType = ErrorPopupType.Restart;
		request.RequestStart();
		Engine.Tick(0.1f);

		SimpleAlertWindow alert = Assert.IsType<SimpleAlertWindow>(PopupManager.Instance.GetTopWindow());
		Assert.False(alert.CheckPopup);
		alert.ConfirmButton.onClick.Call();
		Engine.Tick(0.1f);

		ServerRequest last = Server.Instance.Requests[Server.Instance.Requests.Count - 1];
		Assert.Equal("User/login", last.Module + "/" + last.Action);
	}

	[Fact]
	public void LoginElsewhereAsksToReloadAndReloadLogsInAndShowsANewMainScreen()
	{
		EducationNode before = EducationNode.educationNode;
		Server.Instance.AnswerError("Questionnaire", "postAnswer", (int)ServerErrorCode.SOCKET_TOKEN_WRONG);

		DataHandler<QuestionnaireDataHandler>.Instance.WebPostAnswer(2, 3);
		Engine.Tick(0.1f);
		SimpleAlertWindow alert = Assert.IsType<SimpleAlertWindow>(PopupManager.Instance.GetTopWindow());
		Assert.Equal("Accout login through other device", ((AlertPopupWindow)alert.MainNode).contentLabel.text);
		alert.ConfirmButton.onClick.Call();

		// OK tears the main screen down at once, before any tick; the reload and its login need
		// the 0.2 s tick below.
		Assert.Null(EducationNode.educationNode);
		Assert.Equal(0, GRoot.inst.numChildren);
		Engine.Tick(0.2f);

		// One login comes from the boot and one from the reload, which makes two.
		Assert.Equal(2, Server.Instance.Requests.FindAll(r => r.Module == "User").Count);
		Assert.NotNull(EducationNode.educationNode);
		Assert.NotSame(before, EducationNode.educationNode);
		Assert.Equal("Tester", EducationNode.educationNode.statusNode.userName.text);
	}
}

/*
 * Drives the small windows reached from settings and popups, namely the invite code, the friend
 * requests, the FAQ, feedback, credits and the share poster, and checks their labels, controller
 * pages and the requests the test server records. Top<T> reads the topmost window of a type from
 * the UI root; Requests formats each recorded request after the first as "Module/action" plus its
 * invite code or comma-joined friend ids. EnterCode and OpenRequests open a window and return its
 * node after a tick, and SetFriends fills the friend cache with a given number of entries. The
 * constructor loads the test player and boots the game; Dispose clears isShowFriendWindow and
 * stops the game.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonUI;
using EducationUI;
using FAQUI;
using FairyGUI;
using FriendInviteUI;
using GameServer;
using ShareUI;
using UnityEngine;
using Xunit;

/// <summary>
/// The small windows a player reaches from the settings and the popups: the invite code, the friend
/// requests, the FAQ, the feedback, the credits and the share poster, with the test player's two
/// friend requests (Old at 900, New at 950) and 40 dollars.
/// </summary>
public class SocialTests : IDisposable
{
	public SocialTests()
	{
		TestGame.LoadPlayer();
		TestGame.Boot();
	}

	public void Dispose()
	{
		// The new-request test sets this flag to true, and it stays on the shared handler unless
		// reset here.
		DataHandler<FriendDataHandler>.Instance.isShowFriendWindow = false;
		TestGame.Stop();
	}

	static T Top<T>() where T : GObject
	{
		// The last matching child is the most recently shown; null when none is open.
		return GRoot.inst.GetChildren().OfType<T>().LastOrDefault();
	}

	static List<string> Requests()
	{
		// A confirm of friends 30012 and 30011 reads "Friend/confirmFriend 30012,30011".
		return Server.Instance.Requests.Skip(1).Select(r => r.Module + "/" + r.Action + (r.Params.ContainsKey("inviteCode") ? " " + r.Params["inviteCode"] : "")
			+ (r.Params.ContainsKey("friendIds") ? " " + string.Join(",", ((IEnumerable<object>)r.Params["friendIds"]).Select(x => x.ToString())) : "")).ToList();
	}

	static FriendInviteNode EnterCode(string code)
	{
		PopupManager.Instance.ShowWindow(new FriendInviteWindow(FriendInviteTabType.EnterCode));
		Engine.Tick(0.1f);
		FriendInviteNode node = ((FriendInviteMainNode)Top<FriendInviteWindow>().MainNode).contentNode;
		// Writes the input text directly, presses enter, then ticks 0.2 seconds so a server answer
		// is applied before returning.
		node.inputCodeNode.inputLabel.text = code;
		node.enterBtn.onClick.Call();
		Engine.Tick(0.2f);
		return node;
	}

	static FriendRequestNode OpenRequests()
	{
		PopupManager.Instance.ShowWindow(new FriendRequestWindow());
		Engine.Tick(0.1f);
		return (FriendRequestNode)Top<FriendRequestWindow>().MainNode;
	}

	static void SetFriends(int count)
	{
		// Ids start at 40001, so SetFriends(49) gives 40001..40049.
		var friends = Enumerable.Range(1, count).Select(i => (object)new Dictionary<string, object> { { "userId", 40000 + i } }).ToList();
		DataHandler<FriendDataHandler>.Instance.SetCacheData(new Dictionary<string, object> { { "friendList", friends } });
	}

	[Fact]
	public void EnteringAnInviteCodeSendsItShowsTheRewardAndClosesTheEnterPage()
	{
		FriendInviteNode node = EnterCode("ABC123");

		Assert.Equal(new[] { "User/getInviteCodeReward ABC123" }, Requests());
		AlertRewardWindow reward = Top<AlertRewardWindow>();
		Assert.Equal("THANK YOU!", reward.MainNode.GetChild("titleLabel").text);
		Assert.Equal("X20", ((GLabel)reward.MainNode.GetChild("list").asCom.GetChildAt(0)).title);
		// The enter page turns to "prohibit" after the reward, and the 20-dollar reward raises 40
		// to "60".
		Assert.Equal("prohibit", node.status.selectedPage);
		Assert.Equal("60", EducationNode.educationNode.statusNode.dollar.count.text);
	}

	[Fact]
	public void InviteTabsShowTheOwnCodeTheRewardAndTheInviteCount()
	{
		PopupManager.Instance.ShowWindow(new FriendInviteWindow());
		Engine.Tick(0.1f);
		var main = (FriendInviteMainNode)Top<FriendInviteWindow>().MainNode;

		// The window opens on the invite tab with the player's code, a reward of 100 and three of
		// ten invites; the enter-code tab shows a reward of 20.
		Assert.Equal("invit", main.contentNode.status.selectedPage);
		Assert.Equal("T20002", main.contentNode.showCodeNode.contentLabel.text);
		Assert.Equal("X100", main.contentNode.countLabel.text);
		Assert.Equal("(3/10)", main.contentNode.friendCountLabel.text);
		main.enterCodeBtn.onClick.Call();
		Assert.Equal("enter", main.contentNode.status.selectedPage);
		Assert.Equal("X20", main.contentNode.countLabel.text);
	}

	[Fact]
	public void ACodeTooLongOrRefusedGivesNoReward()
	{
		FriendInviteNode node = EnterCode(new string('A', 21));
		// A 21-character code is refused before sending: no request, only an alert.
		Assert.Empty(Requests());
		Assert.NotNull(Top<SimpleAlertWindow>());

		Server.Instance.AnswerError("User", "getInviteCodeReward", -1);
		node.inputCodeNode.inputLabel.text = "ABC123";
		node.enterBtn.onClick.Call();
		Engine.Tick(0.2f);
		// A server refusal still sends the request once but shows no reward and leaves the page on
		// "enter".
		Assert.Equal(new[] { "User/getInviteCodeReward ABC123" }, Requests());
		Assert.Null(Top<AlertRewardWindow>());
		Assert.Equal("enter", node.status.selectedPage);
	}

	[Fact]
	public void AcceptingTheRequestsSendsThemNewestFirstAndTheWindowClosesWhenNoneAreLeft()
	{
		FriendRequestNode node = OpenRequests();
		// New (time 950) is listed before Old (900), and acceptance sends the ids in that same
		// order.
		Assert.Equal("New", ((PlayerRequstCellNode)node.friendList.GetChildAt(0)).nameLabel.text);
		Assert.Equal("Old", ((PlayerRequstCellNode)node.friendList.GetChildAt(1)).nameLabel.text);

		node.acceptBtn.onClick.Call();
		Engine.Tick(0.2f);

		Assert.Equal(new[] { "Friend/confirmFriend 30012,30011" }, Requests());
		// After acceptance the request list is empty, 30011 is in the friend cache and the window
		// has closed.
		Assert.Empty(DataHandler<FriendDataHandler>.Instance.RequestDatas);
		Assert.NotNull(DataHandler<FriendDataHandler>.Instance.GetCacheData(30011));
		Assert.Null(Top<FriendRequestWindow>());
	}

	[Fact]
	public void NewRequestsOpenTheRequestWindowOnceTheNextPopupClosesAndAreMarkedSeen()
	{
		// Flags a new friend request; the request window waits while another popup is open and
		// appears only after that popup closes.
		DataHandler<FriendDataHandler>.Instance.SetCacheData(new Dictionary<string, object> { { "main", new Dictionary<string, object> { { "hasNewFriendRequest", true } } } });
		var alert = new SimpleAlertWindow("", "hello");
		PopupManager.Instance.ShowWindow(alert);
		Engine.Tick(0.1f);
		Assert.Null(Top<FriendRequestWindow>());

		alert.CloseBtnEvent();
		Engine.Tick(0.2f);

		Assert.NotNull(Top<FriendRequestWindow>());
		// Opening the window sends updateNewFriendStatus and sets isShowFriendWindow.
		Assert.Equal(new[] { "Friend/updateNewFriendStatus" }, Requests());
		Assert.True(DataHandler<FriendDataHandler>.Instance.isShowFriendWindow);
	}

	[Fact]
	public void AtTheFriendCapOnlyTheRequestsThatFitAreSentAndAFullListSendsNone()
	{
		// With 49 friends only one request fits, so only the newest, 30012, is sent.
		SetFriends(49);
		FriendRequestNode node = OpenRequests();
		Server.Instance.AnswerError("Friend", "confirmFriend", -2204);
		node.acceptBtn.onClick.Call();
		Engine.Tick(0.2f);
		Assert.Equal(new[] { "Friend/confirmFriend 30012" }, Requests());
		// The refusal leaves the requests and the window.
		Assert.Equal(2, DataHandler<FriendDataHandler>.Instance.RequestDatas.Count);
		// The -2204 refusal leaves both requests and the window in place.
		Assert.NotNull(Top<FriendRequestWindow>());

		SetFriends(50);
		node.acceptBtn.onClick.Call();
		Engine.Tick(0.2f);
		// With 50 friends nothing more is sent; the earlier request is still the only one, and an
		// alert is shown.
		Assert.Single(Requests());
		Assert.NotNull(Top<SimpleAlertWindow>());
	}

	[Fact]
	public void TheFaqButtonOpensTheTopicsAndATopicOpensItsListOrItsPicture()
	{
		FaqBtn.CreateInstance().onClick.Call();
		Engine.Tick(0.1f);
		GList topics = ((FAQMainNode)Top<FAQWindow>().MainNode).list;
		// Two topics: the first opens a list page, the second a picture page on picture "2"
		// loading FAQ2.png.
		Assert.Equal(2, topics.numItems);

		topics.GetChildAt(0).onClick.Call();
		Engine.Tick(0.1f);
		FAQHowToNode page = ((FAQHowToMainNode)Top<FAQHowToWindow>().MainNode).mainNode;
		Assert.Equal("How do I get gold?", page.bg.title);
		Assert.Equal("list", page.status.selectedPage);
		Assert.Equal("Mail", ((FAQHowCellNode)page.list.GetChildAt(1)).titleLabel.text);

		topics.GetChildAt(1).onClick.Call();
		Engine.Tick(0.1f);
		page = ((FAQHowToMainNode)Top<FAQHowToWindow>().MainNode).mainNode;
		Assert.Equal("picture", page.status.selectedPage);
		Assert.Equal("2", page.pictureNode.pictureNode.pictureStatus.selectedPage);
		Assert.EndsWith("FAQ2.png", page.pictureNode.pictureNode.picture.url);
	}

	[Fact]
	public void FeedbackShowsTheVersionAndThePlayersId()
	{
		PopupManager.Instance.ShowWindow(new FeedbackNodeWindow());
		Engine.Tick(0.1f);
		var node = (FeedbackUI.FeedbackNode)Top<FeedbackNodeWindow>().MainNode;

		Assert.Equal("VERSION:" + Application.version, node.versionLabel.text);
		// The label shows the player's code, the same "T20002" the invite tab shows.
		Assert.Equal("ID:T20002", node.idLabel.text);
	}

	[Fact]
	public void CreditsCloseOnAClick()
	{
		PopupManager.Instance.ShowWindow(new GameSettingDeveloperWindow());
		Engine.Tick(0.1f);

		// A click on the credits window itself closes it.
		Top<GameSettingDeveloperWindow>().onClick.Call();
		Engine.Tick(0.2f);

		Assert.Null(Top<GameSettingDeveloperWindow>());
	}

	[Fact]
	public void SharePosterShowsTheForemanOnItsPageAndItsCloseButtonClosesIt()
	{
		PopupManager.Instance.ShowWindow(new ShareWindow("cowboy", new ForemanConfig(3)));
		Engine.Tick(0.1f);
		var node = (ShareNode)Top<ShareWindow>().MainNode;

		Assert.Equal("cowboy", node.status.selectedPage);
		// ForemanConfig(3) puts ForemanHead3.png on the poster's "cowboy" page.
		Assert.EndsWith("ForemanHead3.png", node.cowboyPosterNode.icon);
		node.closeButton.onClick.Call();
		Engine.Tick(0.2f);
		Assert.Null(Top<ShareWindow>());
	}

	[Fact]
	public void TheOpenRequestListFollowsTheFriendTable()
	{
		FriendRequestNode node = OpenRequests();

		// Replacing the cached request list while the window is open updates its rows without
		// reopening.
		DataHandler<FriendDataHandler>.Instance.SetCacheData(TestGame.Json("{\"requestList\": [{\"userId\": 30011, \"userName\": \"Old\", \"time\": 900}]}"));

		Assert.Equal(new[] { "Old" }, node.friendList.GetChildren().Select(x => ((PlayerRequstCellNode)x).nameLabel.text));
	}

	[Fact]
	public void TheCloseButtonOfAnFaqWindowClosesEveryFaqWindow()
	{
		PopupManager.Instance.ShowWindow(new FAQWindow());
		Engine.Tick(0.1f);
		((FAQMainNode)Top<FAQWindow>().MainNode).list.GetChildAt(0).onClick.Call();
		Engine.Tick(0.1f);

		((FAQHowToMainNode)Top<FAQHowToWindow>().MainNode).closeButton.onClick.Call();
		Engine.Tick(0.1f);
		// Closing from the topic page leaves no popup at all, including the topic list beneath it.
		Assert.Null(PopupManager.Instance.GetTopWindow());

		PopupManager.Instance.ShowWindow(new FAQWindow());
		Engine.Tick(0.1f);
		((FAQMainNode)Top<FAQWindow>().MainNode).closeButton.onClick.Call();
		Engine.Tick(0.1f);
		Assert.Null(PopupManager.Instance.GetTopWindow());
	}

	[Fact]
	public void TheMainScreensShareButtonShowsAWaitingRewardAndOpensTheWantedShare()
	{
		var button = (FbShareRewardBtn)EducationNode.educationNode.GetChild("fbShareRewardBtn");
		Assert.False(button.redPoint.visible);
		DataHandler<ShareDataHandler>.Instance.SetSyncData(TestGame.Json("{\"main\": {\"isShareWantedReward\": true}}"));
		// The red point follows the synced share data; clicking opens the wanted share on status
		// "none", and the data is emptied afterwards.
		Assert.True(button.redPoint.visible);

		button.onClick.Call();
		Engine.Tick(0.1f);
		Assert.Equal("none", Top<ShareCriminalWindow>().MainNode.GetController("status").selectedPage);
		DataHandler<ShareDataHandler>.Instance.SetSyncData(new Dictionary<string, object>());
	}
}

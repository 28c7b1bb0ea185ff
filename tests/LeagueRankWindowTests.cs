/*
 * Drives the league standings window and the season-end popups through the test game, asserting on
 * the FairyGUI nodes the windows build. The constructor clears the UI root, reloads the player,
 * empties the socket state and the cached standings, then logs in as user 20002 and ticks once.
 * Each test therefore starts with only the login's requests and no standings. Row turns a list
 * child into one string, so a whole standings list is checked with one Assert.Equal. Engine.Tick
 * moves time on so that server answers arrive and animations run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonUI;
using FairyGUI;
using GameHTTP;
using GameServer;
using LeagueRankUI;
using UnityEngine;
using Xunit;

/// <summary>
/// The league windows as a player meets them: the standings opened from the arena, and the
/// season-end popups that the login queues.
/// </summary>
public class LeagueRankWindowTests : IDisposable
{
	public LeagueRankWindowTests()
	{
		// What GameSetting's start does for the packages.
		UIPackage.AddPackage("CommonUI");
		// The binders run before any window is made, so nodes come back as the generated classes
		// the tests cast to.
		CommonUIBinder.BindAll();
		LeagueRankUIBinder.BindAll();
		// Removes and disposes whatever an earlier test left on the root, so the top window and
		// the counted children belong to this test.
		while (GRoot.inst.numChildren > 0)
			GRoot.inst.RemoveChildAt(0, true);
		CommonConfig.InitServerUrl();
		TestGame.LoadPlayer();
		WebSocketManager.Instance.Clean();
		// With the standings emptied, the window's first show has to take its rows from the
		// server's answer.
		DataHandler<LeagueRankDataHandler>.Instance.LeagueRankUserDatas.Clear();
		// User 20002 is also the userId of the finalResult in the season-end JSON below, so that
		// result is the player's own.
		DataHandler<UserDataHandler>.Instance.WebLogin(new Dictionary<string, object> { { "userId", 20002 } }, false);
		Engine.Tick(0.1f);
	}

	public void Dispose()
	{
		TestGame.Stop();
	}

	/// <summary>
	/// A league title gives its name, its cup threshold (the first child of cupNode) and its status
	/// page. A member gives its name, cups and status page, then the rank page when isTop is YES
	/// and the rank label otherwise. Any other row, such as the gap and tips nodes, gives only its
	/// type name.
	/// </summary>
	static string Row(GObject row)
	{
		var title = row as LeagueRankInfoNode;
		if (title != null)
			return title.titleNode.titleLabel.text + " " + title.titleNode.cupNode.GetChildAt(0).text + " " + title.status.selectedPage;
		var member = row as LeagueRankCellNode;
		if (member != null)
			return member.nameNode.nameLabel.text + " " + ((CupNode)member.cupNode).countLabel.text + " " + member.status.selectedPage + " " + (member.isTop.selectedPage == "YES" ? member.rank.selectedPage : member.rankLabel.text);
		return row.GetType().Name;
	}

	[Fact]
	public void WindowShowsEachLeagueWithItsPlayersFromTheServer()
	{
		// An hour after any earlier look, so the standings are fetched anew.
		NTPManger.Instance.SetServerTime(NTPManger.Instance.time + 3600);
		var window = new LeagueRankWindow();
		PopupManager.Instance.ShowWindow(window);
		Engine.Tick(0.1f);

		// Only the last request is checked, because the login has already made requests of its
		// own.
		Assert.Equal("LeagueRank/getLeagueRankByUserId", Server.Instance.Requests.Last().Module + "/" + Server.Instance.Requests.Last().Action);
		var node = (LeagueRankMainNode)window.MainNode;
		Assert.Equal(new[]
		{
			"LEGEND LEAGUE 700+ lock", "Legend 800 normal rank1", "LeagueRankGapNode",
			"GOLD LEAGUE 300+ lock", "LeagueRankTipsNode",
			"SILVER LEAGUE 100+ normal", "Friend 150 isFriend rank1", "Tester 120 isMy rank2", "LeagueRankGapNode",
			"BRONZE LEAGUE 0+ lock", "Stranger 40 normal rank1", "LeagueRankGapNode",
		}, node.list.GetChildren().Select(Row));
		// Child 5 is the SILVER LEAGUE title in the list asserted above, the player's own league,
		// whose reward list holds two items.
		var silver = (LeagueRankInfoNode)node.list.GetChildAt(5);
		Assert.Equal(2, silver.rewardNode.rewardList.numItems);
		Assert.Equal("X300", ((LeagueRankRewardNode)silver.rewardNode.rewardList.GetChildAt(0)).countLabel.text);
	}

	[Fact]
	public void SeasonEndPopupShowsTheRewardThenTheFriendsOvertaken()
	{
		// A finalResult of 320 cups is at or above the 300+ line of GOLD LEAGUE, which is the
		// league the reward popup names. An exceededCount of 1 gives the count in the friends
		// popup's title.
		DataHandler<LeagueRankDataHandler>.Instance.HandlerLeagueRank(JsonParse.DeserializeObject<Dictionary<string, object>>(
			"{\"leagueRank\": {\"finalTime\": 1086400, \"cup\": 120, \"lastCycle\": {\"finalResult\": {\"userId\": 20002, \"userName\": \"Tester\", \"cup\": 320}," +
			"\"friends\": {\"list\": [{\"userId\": 30001, \"userName\": \"Friend\", \"cup\": 300}], \"exceededCount\": 1, \"beExceededCount\": 0}}}}"));

		// Triggering the popup queue shows the reward window first; the friends window appears
		// only once its OK button is pressed.
		PopupManager.Instance.TriggerPopupOption(false);

		var reward = (LeagueRankRewardWindow)PopupManager.Instance.GetTopWindow();
		var rewardNode = ((LeagueRankGetRewardMain)reward.MainNode).mainNode;
		Assert.Equal("GOLD LEAGUE", rewardNode.rankNameLabel.text);
		Assert.Equal(2, rewardNode.rewardList.numItems);

		rewardNode.okBtn.onClick.Call();
		var friends = (LeagueRankFriendWindow)PopupManager.Instance.GetTopWindow();
		var friendNode = ((LeagueRankFriendMainNode)friends.MainNode).mainNode;
		Assert.Equal("exceed", friendNode.status.selectedPage);
		Assert.Equal("EXCEEDED 1 FRIENDS LAST SEASON!", friendNode.titleNode.tipsLabel.text);
		// The title and list are checked after three seconds of ticking. The friends list puts the
		// player first and the overtaken friend after.
		Engine.Tick(3f);
		Assert.True(friendNode.titleNode.visible);
		Assert.True(friendNode.list.visible);
		Assert.Equal(new[] { "Tester", "Friend" }, friendNode.list.GetChildren().Select(x => ((LeagueRankFriendCellNode)x).nameNode.nameLabel.text));
	}

	[Fact]
	public void ASeasonThatEndsWhileTheGameRunsIsSyncedOnceAndTheOpenStandingsFollow()
	{
		// The season ends two seconds after the server clock. After the first three seconds the
		// timer shows zero while the league is still SILVER; after three more the sync has moved
		// the player to BRONZE with a new countdown.
		Server.Instance.PlayerTable("leagueRank")["finalTime"] = (long)Server.Instance.Time + 2;
		TestGame.Boot();
		var window = new LeagueRankWindow();
		PopupManager.Instance.ShowWindow(window);
		Func<string> myLeague = () =>
		{
			// Single picks the one title with the normal page, the player's league, and throws if
			// none or more than one match.
			var title = ((LeagueRankMainNode)window.MainNode).list.GetChildren().OfType<LeagueRankInfoNode>().Single(x => x.status.selectedPage == "normal");
			return Row(title) + " " + title.timeNode.text;
		};
		Engine.Tick(3f);
		Assert.Equal("SILVER LEAGUE 100+ normal 00:00:00", myLeague());

		Engine.Tick(3f);

		// Assert.Single checks that the ended season is synced exactly once, even though several
		// ticks fall past finalTime.
		Assert.Single(Server.Instance.Requests, r => r.Action == "syncLeagueRankByUserId");
		Assert.Equal("BRONZE LEAGUE 0+ normal 1w 0d 23h", myLeague());
	}
}

/*
 * Tests the league standings: the get and sync requests, the five-minute reuse of fetched
 * standings, the sync sent once a season ends, and the lists that the league window and season-end
 * popups read. The handler is shared between tests, so the constructor sets the clock to the
 * server's time, gives user 20002 120 cups, clears both standings caches and handles a leagueRank
 * with finalTime 0. posted records the reload and update notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameHTTP;
using GameLib.NotificationCenter;
using GameServer;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The league standings: the get and sync requests through the stand-in server, and the rules the
/// league window and the season-end popups rest on.
/// </summary>
public class LeagueRankTests : IDisposable
{
	/// <summary>
	/// Names of the league notifications received, in order.
	/// </summary>
	readonly List<string> posted = new List<string>();

	/// <summary>
	/// Shorthand for the shared league handler.
	/// </summary>
	LeagueRankDataHandler League
	{
		get { return DataHandler<LeagueRankDataHandler>.Instance; }
	}

	public LeagueRankTests()
	{
		CommonConfig.InitServerUrl();
		TestGame.LoadPlayer();
		WebSocketManager.Instance.Clean();
		// The handler's clock is set to the server's time, so cache age and the season end are
		// measured on the same clock the server answers with.
		NTPManger.Instance.SetServerTime(Server.Instance.Time);
		DataHandler<UserDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"userId\": 20002, \"userName\": \"Tester\", \"userLevel\": 3, \"cup\": 120}}"));
		League.LeagueRankUserDatas.Clear();
		League.CacheLeagueRankDatas.Clear();
		// Sets a finalTime of 0 and 120 cups, so a season left by another test doesn't carry over.
		League.HandlerLeagueRank(Json("{\"leagueRank\": {\"finalTime\": 0, \"cup\": 120}}"));
		foreach (string name in new[] { LeagueRankNotification.DataReload, LeagueRankNotification.UpdateLeagueRank })
			NotificationCenter.Default.Register(name, this, msg => posted.Add(msg.Name));
	}

	public void Dispose()
	{
		NotificationCenter.Default.RemoveRegister(this);
		WebSocketManager.Instance.Clean();
	}

	static LeagueRankUserData Player(int userId, int cup)
	{
		var data = new LeagueRankUserData();
		// A row built from only a user id and a cup count.
		data.ReloadData(new Dictionary<string, object> { { "userId", userId }, { "cup", cup } });
		return data;
	}

	string[] Sent()
	{
		return Server.Instance.Requests.Select(r => r.Module + "/" + r.Action).ToArray();
	}

	[Fact]
	public void GetRequestFillsFriendsAndStrangersAndPostsTheReload()
	{
		// The get answer marks 30001 as a friend in league 2 and places 30003, not a friend, in
		// league 4.
		League.WebGetLeagueRank();
		Engine.Tick(0.1f);

		Assert.Equal(new[] { "LeagueRank/getLeagueRankByUserId" }, Sent());
		LeagueRankUserData friend = League.GetLeagueRankUserData("30001");
		Assert.True(friend.IsFriend);
		Assert.Equal(2, friend.LeagueRankId);
		Assert.Equal("Friend", friend.PlayerData.userName);
		Assert.Equal(3, friend.UserTeamForemanDatas[0].Grade);
		Assert.False(League.GetLeagueRankUserData("30003").IsFriend);
		Assert.Equal(4, League.GetLeagueRankUserData("30003").LeagueRankId);
		Assert.Equal(new[] { LeagueRankNotification.DataReload }, posted);
	}

	[Fact]
	public void SyncRequestTakesTheNewSeasonAndPostsUpdateLeagueRank()
	{
		// The sync brings the new season's end time and resets the cups to 0 in both the league
		// and the user data.
		League.WebGetLeagueRankTime();
		Engine.Tick(0.1f);

		Assert.Equal(new[] { "LeagueRank/syncLeagueRankByUserId" }, Sent());
		Assert.Equal(1690000, League.FinalTime);
		Assert.Equal(0, League.Cup);
		Assert.Equal(0, DataHandler<UserDataHandler>.Instance.GameUserData.cup);
		Assert.Equal(new[] { LeagueRankNotification.UpdateLeagueRank }, posted);

		// A new season drops the cached standings: the next look fetches them again.
		League.GetLeagueRank();
		Engine.Tick(0.1f);
		Assert.Equal("LeagueRank/getLeagueRankByUserId", Sent()[1]);
	}

	[Fact]
	public void ErrorAnswerLeavesTheStandingsEmptyAndPostsNothing()
	{
		Server.Instance.AnswerError("LeagueRank", "getLeagueRankByUserId", (int)ServerErrorCode.OBJECT_NOT_ENOUGH);

		League.WebGetLeagueRank();
		Engine.Tick(0.1f);

		Assert.Empty(League.LeagueRankUserDatas);
		Assert.Empty(posted);
	}

	[Fact]
	public void CupCountFallsInTheLeagueWhoseBandHoldsIt()
	{
		// The band edges: 0 and 99 fall in league 1, 100 in league 2, 699 in league 3 and 700 in
		// league 4.
		Assert.Equal(1, League.GetLeagueRank(0));
		Assert.Equal(1, League.GetLeagueRank(99));
		Assert.Equal(2, League.GetLeagueRank(100));
		Assert.Equal(3, League.GetLeagueRank(699));
		Assert.Equal(4, League.GetLeagueRank(700));
	}

	[Fact]
	public void StandingsAreReusedForFiveMinutesThenFetchedAgain()
	{
		League.WebGetLeagueRank();
		Engine.Tick(0.1f);
		posted.Clear();

		// Within five minutes the cached standings are reused: DataReload is posted with no new
		// request.
		League.GetLeagueRank();
		Engine.Tick(0.1f);
		Assert.Single(Server.Instance.Requests);
		Assert.Equal(new[] { LeagueRankNotification.DataReload }, posted);

		// Once 300 seconds have passed, the next look sends a new get.
		NTPManger.Instance.SetServerTime(NTPManger.Instance.time + 300);
		League.GetLeagueRank();
		Engine.Tick(0.1f);
		Assert.Equal(2, Server.Instance.Requests.Count);
	}

	[Fact]
	public void SeasonEndSendsOneSyncThreeSecondsAfterTheEndTime()
	{
		int now = NTPManger.Instance.time;
		League.CleanCacheData();
		// Set directly after CleanCacheData, an end time 10 seconds past sends nothing.
		League.FinalTime = now - 10;
		League.UpdateFinalTime();
		Assert.Empty(Server.Instance.Requests);

		// 2 seconds past the end time isn't yet enough to send the sync.
		League.HandlerLeagueRank(Json("{\"leagueRank\": {\"finalTime\": " + (now - 2) + ", \"cup\": 120}}"));
		League.UpdateFinalTime();
		Assert.Empty(Server.Instance.Requests);

		League.FinalTime = now - 3;
		League.UpdateFinalTime();
		// 3 seconds past sends the sync; the second call doesn't add another.
		League.UpdateFinalTime();
		Engine.Tick(0.1f);
		Assert.Equal(new[] { "LeagueRank/syncLeagueRankByUserId" }, Sent());
	}

	[Fact]
	public void AFailedSeasonEndSyncIsSentAgain()
	{
		// Each sync fails, so the handler sends the sync again on the next UpdateFinalTime.
		Server.Instance.AnswerError("LeagueRank", "syncLeagueRankByUserId", (int)ServerErrorCode.OBJECT_NOT_ENOUGH);
		League.FinalTime = NTPManger.Instance.time - 3;

		League.UpdateFinalTime();
		Engine.Tick(0.1f);
		League.UpdateFinalTime();
		Engine.Tick(0.1f);

		// GlobalController's one-second timer, left by a test that booted the game, may send more.
		Assert.True(Sent().Length >= 2);
		Assert.All(Sent(), sent => Assert.Equal("LeagueRank/syncLeagueRankByUserId", sent));
	}

	[Fact]
	public void ASeasonEndSyncLostWithTheConnectionIsSentAgainAfterTheLogin()
	{
		string leagueRank = "{\"leagueRank\": {\"finalTime\": " + (NTPManger.Instance.time - 3) + ", \"cup\": 120}}";
		League.HandlerLeagueRank(Json(leagueRank));
		// Clean comes before any tick, so the first sync is dropped. The single request recorded
		// is the one made after the same leagueRank is handled again.
		League.UpdateFinalTime();
		WebSocketManager.Instance.Clean();

		League.HandlerLeagueRank(Json(leagueRank));
		League.UpdateFinalTime();
		Engine.Tick(0.1f);

		Assert.Equal(new[] { "LeagueRank/syncLeagueRankByUserId" }, Sent());
	}

	[Fact]
	public void DefenseRecordCountsTheSecondsLeftUntilItsTime()
	{
		int now = NTPManger.Instance.time;
		var record = new LeagueDefenseData();
		// RemainingTime is the time minus now (60), floored at 0 once the time has passed.
		record.ReloadData(new Dictionary<string, object> { { "time", now + 60 } });
		Assert.Equal(60, record.RemainingTime);

		record.ReloadData(new Dictionary<string, object> { { "time", now - 60 } });
		Assert.Equal(0, record.RemainingTime);
	}

	[Fact]
	public void LeagueShowsFifteenPlayersAtMostWithThePlayerRankedByCups()
	{
		// The 16 players have 105 to 255 cups, all in league 2.
		for (int i = 0; i < 16; i++)
			League.LeagueRankUserDatas.Add((40000 + i).ToString(), Player(40000 + i, 105 + i * 10));

		// The player's 120 cups are passed by the 14 players with 125 to 255, so the player ranks
		// 15th. The two players below are cut, since at most 15 rows are shown.
		List<LeagueRankUserData> rows = League.GetLeagueRankUserDatas(2, true);

		Assert.Equal(15, rows.Count);
		LeagueRankUserData me = rows.Single(x => x.PlayerData.userId == 20002);
		Assert.Equal(15, me.Rank);
		Assert.Equal(Enumerable.Range(1, 15), rows.Select(x => x.Rank));
		Assert.True(rows.Zip(rows.Skip(1), (a, b) => a.PlayerData.cup >= b.PlayerData.cup).All(x => x));
		Assert.Equal(15, League.GetLeagueRankUserDatas(2, false).Count);
	}

	[Fact]
	public void ShowListGoesFromTheTopLeagueDownWithTipsForAnEmptyOne()
	{
		// 800 cups puts 30003 in league 4.
		League.LeagueRankUserDatas.Add("30003", Player(30003, 800));

		string[] rows = League.GetLeagueRankShowList().Select(x =>
		{
			// Each row is a type with data: league data on a title, a user on a member, none on a
			// gap or tip.
			var data = x.objectValue("data");
			return (string)x["type"] + (data is LeagueRankData ? ((LeagueRankData)data).LeagueRankId.ToString() : data is LeagueRankUserData ? ((LeagueRankUserData)data).PlayerData.userId.ToString() : "");
		}).ToArray();

		// Leagues run from 4 down to 1. A league with members ends with Gap, and an empty league
		// shows Tips.
		Assert.Equal(new[] { "Title4", "Member30003", "Gap", "Title3", "Tips", "Title2", "Member20002", "Gap", "Title1", "Tips" }, rows);
	}

	[Fact]
	public void LastSeasonListsFriendsWithThePlayerByCupsAndCountsOvertakes()
	{
		League.FinalData = Json("{}");
		// Without friends data the overtake count is 0.
		Assert.Equal(0, League.GetExceededCount());
		League.FinalData = Json("{\"finalResult\": {\"userId\": 20002, \"cup\": 160}," +
			"\"friends\": {\"list\": [{\"userId\": 30001, \"cup\": 90}, {\"userId\": 30004, \"cup\": 200}], \"exceededCount\": 1, \"beExceededCount\": 1}}");

		List<LeagueRankUserData> list = League.GetFinalDataList();

		// The friends and the player are sorted by cups (200, 160, 90). The player's own row isn't
		// marked as a friend, and both counts come from the friends data.
		Assert.Equal(new[] { 30004, 20002, 30001 }, list.Select(x => x.PlayerData.userId));
		Assert.False(list[1].IsFriend);
		Assert.Equal(1, League.GetExceededCount());
		Assert.Equal(1, League.GetBeExceededCount());
	}
}

/*
 * Drives the arena through the game's own windows and data handlers, ticked by Engine, with the
 * requests kept in Server.Instance. The constructor logs the test player in, drops the login's
 * requests, sets shared tables to known defaults and rebuilds the main screen. Each test seeds the
 * chest, bounty, resource or VIP table, opens an ArenaWindow, taps through Click or
 * GRoot.inst.Touch and ticks the Engine before checking controller pages, labels and LastRequest.
 * DataHandler singletons, GRoot's children and the request list outlive a test, so Dispose clears
 * the popups, the children and the VIP table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattlePrepareUI;
using CommonUI;
using EducationUI;
using FairyGUI;
using GameHTTP;
using GameLib.NotificationCenter;
using GameServer;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The arena as a player meets it from the main screen: its chest slots, each slot's chest window
/// with its unlock, open and speed-up, the opened chest, the bounty chest and the league rank-up.
/// </summary>
public class ArenaTests : IDisposable
{
	/// <summary>
	/// Names of the notifications received, filled by the constructor's registration; a test sees
	/// it empty until the league animation has ended and then holding one name.
	/// </summary>
	readonly List<string> posted = new List<string>();

	/// <summary>
	/// Server time right after login; slot and bounty times are built from it, so now + 3600 is an
	/// unlock an hour away and now - 1 one already done.
	/// </summary>
	readonly int now;

	/// <summary>
	/// The order matters: the packages are bound before any window is made, and the login runs
	/// before now is read.
	/// </summary>
	public ArenaTests()
	{
		// What GameSetting's start does for the packages.
		GlobalController.Instance.AddCommonPackage();
		CommonUIBinder.BindAll();
		BattlePrepareUIBinder.BindAll();
		EducationUIBinder.BindAll();
		CommonConfig.InitServerUrl();
		TestGame.LoadPlayer();
		WebSocketManager.Instance.Clean();
		DataHandler<UserDataHandler>.Instance.WebLogin(new Dictionary<string, object> { { "userId", 20002 } }, false);
		Engine.Tick(0.1f);
		// Drops what the login sent, so LastRequest and Assert.Empty(Requests) see only the test's
		// own requests.
		Server.Instance.Requests.Clear();
		now = NTPManger.Instance.time;
		// Defaults each test starts from: no cups from the last battle, so no league rank-up, and
		// no ad speed-ups used.
		DataHandler<BattleDataHandler>.Instance.ResultCup = 0;
		DataHandler<UserDataHandler>.Instance.ChestAdSpeedUpCount = 0;
		Bounty(3, 0);
		// The main screen is rebuilt after the tables are set, so it is built from them.
		PopupManager.Instance.ReloadTransitionScene(SceneName.Education);
		NotificationCenter.Default.Register("LeagueRankUpAnimationEndNotification", this, msg => posted.Add(msg.Name));
	}

	public void Dispose()
	{
		// Unregistering keeps a later test's notification out of this instance's list.
		NotificationCenter.Default.RemoveRegister(this);
		// The VIP table is emptied because VipSpeedUpShowsTheOpenNowPriceOfTheTimeLeft sets it on
		// a handler shared by all tests.
		DataHandler<VipDataHandler>.Instance.SetSyncData(new Dictionary<string, object>());
		GRoot.inst.HidePopup();
		// An end index of -1 runs to the last child, and true disposes each one, so the next test
		// starts with an empty stage.
		GRoot.inst.RemoveChildren(0, -1, true);
		WebSocketManager.Instance.Clean();
	}

	/// <summary>
	/// The chest table: a slot is "id:configId:unlockTime", all at chest level 1.
	/// </summary>
	static void Slots(params string[] slots)
	{
		// "1:3:7200" gives "1": {"id": 1, "configId": 3, "chestLevel": 1, "unlockTime": 7200}; the
		// doubled braces are literal ones in string.Format, and a slot with fewer than three parts
		// throws on s[2].
		var main = slots.Select(s => s.Split(':')).Select(s =>
			string.Format("\"{0}\": {{\"id\": {0}, \"configId\": {1}, \"chestLevel\": 1, \"unlockTime\": {2}}}", s[0], s[1], s[2]));
		DataHandler<ChestDataHandler>.Instance.SetSyncData(Json("{\"main\": {" + string.Join(", ", main) + "}, \"openCount\": 1}"));
	}

	static void Bounty(int progress, int openTime)
	{
		// An openTime after now puts the bounty in cooldown; 0 is long past, so the default bounty
		// shows its progress.
		DataHandler<BountyDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"1\": {\"id\": 1, \"progressCount\": " + progress + ", \"openTime\": " + openTime + "}}}"));
	}

	static void Dollars(int count)
	{
		// Only resource 2 varies: with 10 of it and an 18 price the alert asks for Dollar x8, the
		// 8 that are missing.
		DataHandler<ResourceDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"1\": {\"id\": 1, \"count\": 2500}, \"2\": {\"id\": 2, \"count\": " + count + "}}}"));
	}

	static ArenaNode OpenArena()
	{
		var window = new ArenaWindow("pvp", false);
		PopupManager.Instance.ShowWindow(window);
		// A second of frames lets the window's opening run before the test reads its node.
		Engine.Tick(1f);
		return (ArenaNode)window.MainNode;
	}

	/// <summary>
	/// A player's tap: only an object that is touchable, with all its parents, takes it.
	/// </summary>
	static void Click(GObject obj)
	{
		// Walks from the object up to the root and fails naming the first one that is hidden or
		// untouchable, such as a slot locked while its chest opens; then fires the click handlers.
		for (GObject o = obj; o != null; o = o.parent)
			Assert.True(o.touchable && o.visible, o.name + " takes no tap");
		obj.onClick.Call();
	}

	static T Popup<T>() where T : GObject
	{
		// The newest window of that type on the stage, or null, which tests use to check that a
		// window closed.
		return GRoot.inst.GetChildren().OfType<T>().LastOrDefault();
	}

	static string LastRequest()
	{
		// Gives "Module/Action key=value,..." without userId, e.g. "Chest/unlockChest slotId=1";
		// Last() throws when no request was made, so it is read only after one.
		var r = Server.Instance.Requests.Last();
		return r.Module + "/" + r.Action + " " + string.Join(",", r.Params.Where(p => p.Key != "userId").Select(p => p.Key + "=" + p.Value));
	}

	static ChestStatusButton SlotButton(ArenaNode arena, int index)
	{
		return ((SlotCellNode)arena.chestSlotList.GetChildAt(index)).chestButton;
	}

	[Fact]
	public void ArenaShowsASlotForEachChestOfTheTable()
	{
		// One slot for each state: a future unlockTime is unlocking, 0 with a chest is locked,
		// configId 0 is empty and a past time is open; the hour left costs 6 dollars.
		Slots("1:3:" + (now + 3600), "2:2:0", "3:0:0", "4:2:" + (now - 1));
		var arena = OpenArena();

		Assert.Equal(new[] { "unlocking", "locked", "empty", "open" },
			Enumerable.Range(0, 4).Select(i => SlotButton(arena, i).status.selectedPage));
		Assert.Equal("6", SlotButton(arena, 0).costDollar.text);
		Assert.Equal("40", ((EducationUI.ResourceNode)arena.dollarNode).count.text);
		Assert.Equal("120", ((CupNode)arena.leagueRankNode.cupNode).countLabel.text);
		Assert.True(arena.touchable);
		// With no cups won the notification arrives as soon as the arena opens.
		Assert.Equal(new[] { "LeagueRankUpAnimationEndNotification" }, posted);
	}

	[Fact]
	public void TheSlotsChestWindowStaysForATouchInItAndHidesForATouchElsewhere()
	{
		Slots("1:2:0", "2:0:0");
		var arena = OpenArena();

		GRoot.inst.Touch(SlotButton(arena, 0));
		var node = (ChestRewardNode)Popup<ChestRewardWindow>().MainNode;
		// A touch inside the window keeps it; a touch on another slot hides it.
		GRoot.inst.Touch(node.goldRange);
		Assert.NotNull(Popup<ChestRewardWindow>());
		GRoot.inst.Touch(SlotButton(arena, 1));
		Assert.Null(Popup<ChestRewardWindow>());
	}

	[Fact]
	public void LockedSlotOpensItsChestWindowWhoseStartUnlocksIt()
	{
		Slots("1:2:0");
		var arena = OpenArena();

		Click(SlotButton(arena, 0));
		var window = Popup<ChestRewardWindow>();
		var node = (ChestRewardNode)window.MainNode;
		Assert.Equal("start", node.status.selectedPage);
		Assert.Equal("100 ^ 300", node.goldRange.resourceScropLabel.text);
		Assert.Equal(2, node.weaponRange.maxStarList.numItems);
		Assert.Equal("LV.1", node.levelLabel.text);

		// Starting the unlock sends the request, closes the window and turns the slot to unlocking
		// after the reply's half second.
		Click(node.unlockChestButton);
		Engine.Tick(0.5f);

		Assert.Equal("Chest/unlockChest slotId=1", LastRequest());
		Assert.Null(Popup<ChestRewardWindow>());
		Assert.Equal("unlocking", SlotButton(arena, 0).status.selectedPage);
	}

	[Fact]
	public void OpenNowOpensTheChestAndATapShowsItsRewardsThenCloses()
	{
		Slots("1:3:" + (now + 3600));
		var arena = OpenArena();
		Click(SlotButton(arena, 0));
		var node = (ChestRewardNode)Popup<ChestRewardWindow>().MainNode;
		Assert.Equal("openNow", node.unlockChestButton.status.selectedPage);
		Assert.Equal("6", node.unlockChestButton.dollarLabel.text);

		Click(node.unlockChestButton);
		Engine.Tick(0.5f);

		Assert.Equal("Chest/openChest slotId=1", LastRequest());
		Assert.Null(Popup<ChestRewardWindow>());
		var opened = Popup<OpenChestWindow>();
		var chest = (OpenChestNode)opened.MainNode;
		// The opened chest starts shut with no rewards; the first tap opens it and fills the list,
		// the second closes it.
		Assert.Equal("close", chest.status.selectedPage);
		Assert.Equal(0, chest.rewardList.numItems);

		Click(chest);
		var rewards = chest.rewardList.GetChildren().Cast<RewardCellNode>().ToList();
		Assert.Equal(new[] { "Gold X300", "Drill X1" }, rewards.Select(r => r.rewardType.text + " " + r.rewardCount.text));
		Assert.Equal("20", rewards[1].durability.title);
		Assert.Equal(2, ((StarGradeNode)rewards[1].star).list.numItems);

		Click(chest);
		// The arena plays on with its emptied slot.
		Engine.Tick(1.5f);
		// After the close the slot takes taps again.
		Assert.Null(Popup<OpenChestWindow>());
		Assert.True(SlotButton(arena, 0).touchable);
	}

	[Fact]
	public void RewardCellThatShowedAPropShowsTheDurabilityOfAWeapon()
	{
		UIPackage.AddPackage("BattlePrepareUI");
		var cell = RewardCellNode.CreateInstance();
		// One cell is reloaded twice, so a cell reused for a weapon must show the durability that
		// a prop hid.
		cell.Reload(new Dictionary<string, object> { { "key", "prop1" }, { "count", 1 } });
		Assert.False(cell.durability.visible);

		cell.Reload(new Dictionary<string, object> { { "key", "weapon2" }, { "count", 1 } });
		Assert.True(cell.durability.visible);
		Assert.Equal("20", cell.durability.title);
		// The cell was never added to the stage, so Dispose's clearing would not free it.
		cell.Dispose();
	}

	[Fact]
	public void FinishedSlotOpensAtATapWithoutItsWindow()
	{
		Slots("1:2:" + (now - 1));
		var arena = OpenArena();

		Click(SlotButton(arena, 0));
		Assert.Null(Popup<ChestRewardWindow>());
		// A finished slot opens straight away, and the slot takes no taps until the open has gone
		// through.
		Assert.False(arena.chestSlotList.GetChildAt(0).touchable);
		Engine.Tick(0.5f);

		Assert.Equal("Chest/openChest slotId=1", LastRequest());
		Assert.NotNull(Popup<OpenChestWindow>());
		Assert.True(arena.chestSlotList.GetChildAt(0).touchable);
	}

	[Fact]
	public void UnfinishedBountyShowsTheGoldChestAndAFinishedOneIsCollected()
	{
		var arena = OpenArena();
		Assert.Equal("unopenable", arena.bountyButton.status.selectedPage);
		Assert.Equal("3/10", arena.bountyButton.progressLabel.text);

		Click(arena.bountyButton);
		var info = (BountyRewardInfoNode)Popup<BountyInfoWindow>().MainNode;
		Assert.Equal("LV.3", info.levelLabel.text);
		Assert.Equal("500 ^ 1.5K", info.goldRange.resourceScropLabel.text);
		// The info window sends nothing to the server.
		Assert.Empty(Server.Instance.Requests);
		GRoot.inst.HidePopup();

		// A battle won fills the bounty: the server's change of the table.
		DataHandler<BountyDataHandler>.Instance.SetCacheData(Json("{\"main\": {\"1\": {\"progressCount\": 10}}}"));
		Assert.Equal("openable", arena.bountyButton.status.selectedPage);
		Click(arena.bountyButton);
		Engine.Tick(0.5f);

		Assert.Equal("Bounty/collect bountyId=1", LastRequest());
		var chest = (OpenChestNode)Popup<OpenChestWindow>().MainNode;
		Click(chest);
		Assert.Equal("ui://BattlePrepareUI/OpenSeniorChest", chest.openChest.url);
		Assert.Equal("Dollar", ((RewardCellNode)chest.rewardList.GetChildAt(0)).rewardType.text);
	}

	[Fact]
	public void BountyCooldownCountsDownThenItsProgressStartsAnew()
	{
		Bounty(0, now + 4);
		var arena = OpenArena();
		Assert.Equal("cooldown", arena.bountyButton.status.selectedPage);
		// The expected label uses the time at the check, not now, since OpenArena has already
		// ticked a second.
		Assert.Equal(Common.RemainingTimeAutoFormat(now + 4 - NTPManger.Instance.time, SimpleTimeFormat.NumberMinMaxFormatCount), arena.bountyButton.cooltimeLabel.text);

		// Once the four seconds pass the cooldown ends and the progress restarts at 0/10.
		Engine.Tick(4f);

		Assert.Equal("unopenable", arena.bountyButton.status.selectedPage);
		Assert.Equal("0/10", arena.bountyButton.progressLabel.text);
	}

	[Fact]
	public void WatchedAdSpeedsTheUnlockUpAndTheTenthHidesTheAdOption()
	{
		Slots("1:3:" + (now + 3600));
		// Nine ads already used makes this one the tenth, after which the count is 10 and the ad
		// option is gone.
		DataHandler<UserDataHandler>.Instance.ChestAdSpeedUpCount = 9;
		var arena = OpenArena();
		Click(SlotButton(arena, 0));
		var node = (ChestRewardNode)Popup<ChestRewardWindow>().MainNode;
		Assert.Equal("unlocking", node.status.selectedPage);

		Click(node.adsButton);
		// The window shows loading between the tap and the server's reply.
		Assert.Equal("adsLoading", node.status.selectedPage);
		Engine.Tick(0.5f);

		Assert.Equal("Chest/speedUpChestUnlockByType slotId=1,speedUpType=isViewAd", LastRequest());
		Assert.Equal(10, DataHandler<UserDataHandler>.Instance.ChestAdSpeedUpCount);
		Assert.Equal("unlockingNoAds", node.status.selectedPage);
	}

	[Fact]
	public void VipSpeedUpShowsTheOpenNowPriceOfTheTimeLeft()
	{
		Slots("1:3:" + (now + 3600));
		// An expireTime an hour ahead keeps the VIP active, so the ads button sends the VIP
		// speed-up, which drops the price from 6 to 1.
		DataHandler<VipDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"1\": {\"id\": 1, \"isVip\": true, \"expireTime\": " + (now + 3600) + "}}}"));
		var arena = OpenArena();
		Click(SlotButton(arena, 0));
		var node = (ChestRewardNode)Popup<ChestRewardWindow>().MainNode;
		Assert.Equal("6", node.unlockChestButton.dollarLabel.text);

		Click(node.adsButton);
		Engine.Tick(0.5f);

		Assert.Equal("Chest/speedUpChestUnlockByType slotId=1,speedUpType=isVipEffect", LastRequest());
		Assert.Equal("1", node.unlockChestButton.dollarLabel.text);
	}

	[Fact]
	public void LockedChestWhileAnotherUnlocksOpensOnlyForTheWholeUnlockPrice()
	{
		Slots("1:3:" + (now + 3600), "2:2:0");
		Dollars(10);
		var arena = OpenArena();
		Click(SlotButton(arena, 1));
		var node = (ChestRewardNode)Popup<ChestRewardWindow>().MainNode;
		Assert.Equal("locked", node.status.selectedPage);
		// Slot 1 already unlocking, so slot 2's price is for its whole unlock, 18, against 6 for
		// slot 1's last hour.
		Assert.Equal("18", node.unlockChestButton.dollarLabel.text);

		Click(node.unlockChestButton);
		Engine.Tick(0.1f);

		// With 10 dollars against 18 nothing is sent and the alert asks for the 8 missing.
		Assert.Empty(Server.Instance.Requests);
		var alert = (AlertPopupWindow)Popup<SimpleAlertWindow>().MainNode;
		Assert.EndsWith("Dollar x8", alert.contentLabel.text);
	}

	[Fact]
	public void ArenaShowsTheOldLeagueUntilTheRankUpIsTappedAway()
	{
		// 120 cups now after 30 won: the player was in the bronze league.
		DataHandler<BattleDataHandler>.Instance.ResultCup = 30;
		var arena = OpenArena();
		var icon = arena.leagueRankNode.leagueRankBtn.rankIconNode;
		// The icon stays at the old league until the rank-up is tapped away, and no notification
		// has come yet.
		Assert.EndsWith("LeagueRankIcon1.png", icon.icon);
		Assert.Empty(posted);

		Engine.Tick(1f);
		Assert.True(arena.leagueRankUpNode.visible);
		Click(arena.leagueRankUpNode);
		Engine.Tick(2f);

		// Tapping the rank-up clears the battle's cups, moves the icon to league 2 and posts the
		// notification once.
		Assert.Equal(0, DataHandler<BattleDataHandler>.Instance.ResultCup);
		Assert.EndsWith("LeagueRankIcon2.png", icon.icon);
		Assert.False(arena.leagueRankUpNode.visible);
		Assert.Equal(new[] { "LeagueRankUpAnimationEndNotification" }, posted);
	}
}

/*
 * Tests a shaft's foreman window and its hire path, the item card used on a shaft, the mine cart's
 * fill states, the team upgrade list and the foreman hire guide. Each test calls Start, which
 * loads the test player, marks the newbie and arena guides complete before the boot so that they
 * don't start, syncs foreman 7 and item 1, clears the recorded requests and listens for two
 * notifications. Tests then press buttons through onClick.Call and use Engine.Tick so that windows
 * open and requests go out. Popup finds the window on top and Requests turns the recorded requests
 * into short strings. Dispose drops the listeners and stops the game.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonUI;
using CowboyPackUI;
using EducationUI;
using FairyGUI;
using ForemanUI;
using GameLib.NotificationCenter;
using GameServer;
using UnityEngine;
using UsingCardUI;
using Xunit;
using static TestGame;

/// <summary>
/// A shaft's foreman window and its hire path, an item card used on a shaft, the mine cart and a
/// guide over the foremen.
/// </summary>
public class ForemanTests : IDisposable
{
	/// <summary>
	/// Names of the ItemUseResult and hire-guide notifications, in the order they were posted, as
	/// registered in Start.
	/// </summary>
	readonly List<string> posted = new List<string>();

	/// <summary>
	/// The test player with the newbie and arena guides done; its foreman 7 works on the shaft
	/// given (0: none) and it holds that many of item 1.
	/// </summary>
	void Start(int foremanManto, int items, bool cowboyUnlocked = true)
	{
		// The player table is loaded first so that the cowboy unlock below is added to the table
		// that the unlock sync reads after the boot.
		TestGame.LoadPlayer();
		if (cowboyUnlocked)
			Server.Instance.PlayerTable("unlockSystem").dictionaryValue("main")["cowboy"] = new Dictionary<string, object>();
		// Guides marked complete before Boot don't start when the main screen shows, so no guide
		// layer covers the windows these tests open.
		DataHandler<GuideDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"101\": true, \"102\": true, \"103\": true, \"104\": true, \"105\": true, \"106\": true, \"201\": true}}"));
		TestGame.Boot();
		// Runs after the boot and hands the handler the table with or without the cowboy unlock,
		// as Start's third argument chose.
		DataHandler<UnlockSystemDataHandler>.Instance.SetSyncData(Server.Instance.PlayerTable("unlockSystem"));
		// Foreman 7 is level 4 with config 3; its mantoId is the shaft given, and 0 places it on
		// no shaft.
		DataHandler<ForemanDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"7\": {\"id\": 7, \"configId\": 3, \"level\": 4, \"effectTime\": 60, \"mantoId\": " + foremanManto + "}}}"));
		DataHandler<ItemDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"1\": {\"id\": 1, \"count\": " + items + "}}}"));
		// Clearing here means Requests() lists only what the test itself sends.
		Server.Instance.Requests.Clear();
		// Each lambda captures its own loop variable, so it records the name it was registered
		// under.
		foreach (string name in new[] { "ItemUseResult", "GuideStepCheckForemanWindowHireNotification" })
			NotificationCenter.Default.Register(name, this, msg => posted.Add(name));
	}

	public void Dispose()
	{
		// Observers are removed by their owner, so a later test's posted list receives nothing
		// through this instance.
		NotificationCenter.Default.RemoveRegister(this);
		TestGame.Stop();
	}

	static T Popup<T>() where T : GObject
	{
		// Later children of GRoot draw above earlier ones, so the last match is the window on top;
		// null when none is open, which the tests check with Assert.Null.
		return GRoot.inst.GetChildren().OfType<T>().LastOrDefault();
	}

	static List<string> Requests()
	{
		// Gives "Module/Action", with " itemId mantoId" added when an itemId was sent, for example
		// "Item/useItem 1 1" for item 1 on shaft 1.
		return Server.Instance.Requests.Select(x => x.Module + "/" + x.Action + (x.Params.ContainsKey("itemId") ? " " + x.Params["itemId"] + " " + x.Params["mantoId"] : "")).ToList();
	}

	static ForemanNode OpenForemanWindow(int mantoId)
	{
		PopupManager.Instance.ShowWindow(new ForemanWindow(DataHandler<MantoDataHandler>.Instance.GetCacheData(mantoId)));
		// The window isn't ready to read until a tick has passed after ShowWindow.
		Engine.Tick(0.1f);
		return (ForemanNode)Popup<ForemanWindow>().MainNode;
	}

	[Fact]
	public void TheForemanWindowShowsTheShaftsForemanAndItsHireBuysAPack()
	{
		// Foreman 7 works on shaft 1, so the window shows its page and its level of 4 from the
		// sync in Start.
		Start(1, 0);
		ForemanNode node = OpenForemanWindow(1);

		Assert.Equal("foreman", node.currentNode.status.selectedPage);
		Assert.Equal("4", node.currentNode.levelLabel.text);
		Assert.True(node.hireButton.visible);

		// The hire path opens the pack window, then the first pack's confirm window, and the
		// confirm sends CowboyPackage/buy.
		node.hireButton.onClick.Call();
		Engine.Tick(0.1f);
		var packs = (CowboyWindowNode)Popup<CowboyPackageWindow>().MainNode;
		((CowboyJuniorPackageNode)packs.cowboyPackageListNode.GetChildAt(0)).onClick.Call();
		Engine.Tick(0.1f);
		((AlertPopupWindow)Popup<BuyPackageConfirmWindow>().MainNode).confirmButton.onClick.Call();
		Engine.Tick(0.5f);
		Assert.Equal("CowboyPackage/buy", Requests()[0]);
	}

	[Fact]
	public void AShaftWithoutForemanBeforeTheHireUnlocksNudgesTheHireGuideEachSecond()
	{
		// No foreman on any shaft and the cowboy system still locked, so the hire button stays
		// hidden.
		Start(0, 0, false);
		ForemanNode node = OpenForemanWindow(1);

		Assert.Equal("none", node.currentNode.status.selectedPage);
		Assert.False(node.hireButton.visible);
		// Foreman 7 works nowhere, so the window asks for no hire guide.
		Engine.Tick(2.1f);
		Assert.Empty(posted);

		// Moves foreman 7 to shaft 2, which leaves shaft 1 without a foreman. The window is
		// reopened so that it reads the new state.
		DataHandler<ForemanDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"7\": {\"mantoId\": 2}}}"));
		Popup<ForemanWindow>().CloseBtnEvent();
		OpenForemanWindow(1);
		Engine.Tick(2.1f);
		// Over 2.1 seconds the once-a-second nudge fires twice.
		Assert.Equal(2, posted.Count(x => x == "GuideStepCheckForemanWindowHireNotification"));
	}

	[Fact]
	public void TheHireRedPointShowsForAComposablePieceThatArrivesWhileTheWindowIsOpen()
	{
		Start(1, 0);
		// An empty piece table means no piece can be composed when the window opens, so the red
		// point starts hidden.
		DataHandler<CowboyPieceDataHandler>.Instance.SetSyncData(Json("{}"));
		var hire = (ButtonUI.OrangeButton9)OpenForemanWindow(1).hireButton;
		Assert.False(hire.redPoint.visible);

		// Piece 5 arrives with a count of 10 and a composeCount of 10. The open window's hire red
		// point turns on without a reopen.
		Server.Instance.Push("CowboyPiece", "change", Json("{\"changeObject\": {\"cowboyPiece\": {\"main\": {\"5\": {\"id\": 5, \"count\": 10, \"composeCount\": 10}}}}}"));
		Engine.Tick(0.1f);

		Assert.True(hire.redPoint.visible);
	}

	[Fact]
	public void TheTeamsUpgradeListShowsTheTeamFirstWithTheRedPointsOfAnUpgradeHeldAndABetterPiece()
	{
		Start(0, 0);
		// Weapon 1 has config 1, and weapons 2 and 3 share config 2; foreman 1 wears weapon 1,
		// foreman 2 wears weapon 3 and foreman 3 wears weapon 2.
		DataHandler<WeaponDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"1\": {\"configId\": 1}, \"2\": {\"configId\": 2}, \"3\": {\"configId\": 2}}}"));
		DataHandler<ForemanDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"1\": {\"id\": 1, \"configId\": 1, \"level\": 1, \"weapon\": 1}, " +
			"\"2\": {\"id\": 2, \"configId\": 4, \"level\": 2, \"weapon\": 3}, \"3\": {\"id\": 3, \"configId\": 3, \"grade\": 2, \"weapon\": 2}, " +
			"\"4\": {\"id\": 4, \"configId\": 2, \"grade\": 3}}}"));
		// The team is given as foremen 2 then 1, and the list shows them first in that order with
		// team labels 1 and 2.
		PopupManager.Instance.ShowWindow(new BattleCowboysUpgradeWindow(new List<int> { 2, 1 }));
		Engine.Tick(0.1f);
		GList list = ((BattleUpgradeNode)Popup<BattleCowboysUpgradeWindow>().MainNode).cowboyList;
		// Reads the cells each time it is called, so the second assert sees the red points
		// refreshed in the open window. A row reads id, in-team page, team slot, equipment red
		// point, upgrade red point.
		Func<string> rows = () => string.Join(" ", list.GetChildren().Cast<BattlePrepareHeroCellNode>().Select(x =>
			x.ForemanData.Id + ":" + x.heroIconNode.teamStatic.selectedPage + x.heroIconNode.teamLabel.text + x.equipmentButton.redpoint.selectedPage + x.upgradeButton.redpoint.selectedPage));

		// Foreman 2 wears the best weapon at its last level; foreman 1 can pay its level's 200 gold
		// and the better weapon 2 is worn outside the team.
		Assert.Equal("2:yes1nono 1:yes2yesyes 4:nonono 3:nonono", rows());
		// 100 gold is below foreman 1's 200 cost, so its upgrade red point clears. Taking weapon 2
		// off foreman 3 leaves that weapon free, so foreman 1's equipment point stays on.
		DataHandler<ResourceDataHandler>.Instance.SetCacheData(Json("{\"main\": {\"1\": {\"id\": 1, \"count\": 100}}}"));
		DataHandler<ForemanDataHandler>.Instance.SetCacheData(Json("{\"main\": {\"3\": {\"weapon\": 0}}}"));
		Assert.Equal("2:yes1nono 1:yes2yesno 4:nonono 3:nonono", rows());
	}

	UsingCardNode PickList()
	{
		// The UsingCardUI package is added before CreateInstance builds the node from it.
		UIPackage.AddPackage("UsingCardUI");
		var node = UsingCardNode.CreateInstance();
		GRoot.inst.AddChild(node);
		// ReloadList builds the rows for the item set here, so ItemData is set first.
		node.ItemData = DataHandler<ItemDataHandler>.Instance.GetCacheData(1);
		node.ReloadList();
		return node;
	}

	[Fact]
	public void AnItemCardPickedForAShaftIsConfirmedThenUsedThroughTheServer()
	{
		// Foreman 7 is on shaft 1 and the player holds 2 of item 1.
		Start(1, 2);
		UsingCardNode node = PickList();
		// The ground, the bar, shafts 1 and 2 and the bottom; only the working shaft takes a touch.
		Assert.Equal(5, node.list.numItems);
		// Row 3 is shaft 2, which has no foreman.
		Assert.False(node.list.GetChildAt(3).touchable);

		// Row 2 is shaft 1. Picking it opens a confirm window and masks, and sends no request yet.
		node.list.GetChildAt(2).onClick.Call();
		Engine.Tick(0.1f);
		Assert.True(node.maskTop.visible && node.maskBottom.visible);
		var alert = (AlertConfirmNode)Popup<AlertConfirmWindow>().MainNode;
		Assert.Empty(Requests());

		// Confirming sends item 1 for shaft 1, posts ItemUseResult, hides both masks and closes
		// the confirm window.
		alert.sureButton.onClick.Call();
		Engine.Tick(0.5f);
		Assert.Equal(new[] { "Item/useItem 1 1" }, Requests());
		Assert.Equal(new[] { "ItemUseResult" }, posted);
		Assert.False(node.maskTop.visible || node.maskBottom.visible);
		Assert.Null(Popup<AlertConfirmWindow>());
	}

	[Fact]
	public void AnItemCardNotHeldOrASpeedUpOnAShaftWithoutForemanSendsNothing()
	{
		// With none of item 1 held, confirming closes the window and sends nothing.
		Start(1, 0);
		PickList().list.GetChildAt(2).onClick.Call();
		((AlertConfirmNode)Popup<AlertConfirmWindow>().MainNode).sureButton.onClick.Call();
		Engine.Tick(0.5f);
		Assert.Null(Popup<AlertConfirmWindow>());

		DataHandler<ItemDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"1\": {\"id\": 1, \"count\": 1}}}"));
		DataHandler<ForemanDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"7\": {\"mantoId\": 2}}}"));
		// WebUse checks first and returns the code at once without sending: shaft 1 now has no
		// foreman to speed up, and shaft 2 gives UNLOCK_NOT_FINISH.
		Assert.Equal(ServerErrorCode.ITEM_CANNOT_SPEEDUP, DataHandler<ItemDataHandler>.Instance.WebUse(1, 1));
		Assert.Equal(ServerErrorCode.UNLOCK_NOT_FINISH, DataHandler<ItemDataHandler>.Instance.WebUse(1, 2));
		Engine.Tick(0.5f);
		Assert.Empty(Requests());
		Assert.Empty(posted);
	}

	[Fact]
	public void TheMineCartFillsWithTheGoldUpToTheStorageLimit()
	{
		Start(1, 0);
		// The storage limit is 3000, which sets how full the cart can look.
		DataHandler<StorageDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"1\": {\"id\": 1, \"limit\": 3000}}}"));
		var cart = GoldBoxNode.CreateInstance();
		GRoot.inst.AddChild(cart);
		ProductLineConfigData line = DataHandler<MantoDataHandler>.Instance.GetCacheData(1).config.GoldLineConfig;
		// The cart reads shaft 1's gold line from its config.
		cart.LineData = new ProductLineData(line.Id);

		// 2500 gold under the 3000 limit: the cart is well filled and shows a round's gold.
		Assert.Equal(GoldBoxNodeAnimeStatus.Hold2, cart.goldBoxNodeAnimeStatus);
		// The label shows the line's output per second (ObjectCount / Time) times
		// GoldBoxNode.interval, with a leading plus.
		Assert.Equal("+" + line.ObjectCount / line.Time * GoldBoxNode.interval, cart.countLabel.text);

		DataHandler<ResourceDataHandler>.Instance.SetCacheData(Json("{\"main\": {\"1\": {\"id\": 1, \"count\": 10}}}"));
		// Each change of gold is followed by a tick of about four seconds before the status is
		// checked.
		Engine.Tick(4.1f);
		Assert.Equal(GoldBoxNodeAnimeStatus.Hold1, cart.goldBoxNodeAnimeStatus);

		DataHandler<ResourceDataHandler>.Instance.SetCacheData(Json("{\"main\": {\"1\": {\"id\": 1, \"count\": 3000}}}"));
		Engine.Tick(4f);
		// 3000 gold meets the 3000 limit, so the cart shows Full, and after another four seconds
		// it settles to Full_Hold.
		Assert.Equal(GoldBoxNodeAnimeStatus.Full, cart.goldBoxNodeAnimeStatus);
		Engine.Tick(4f);
		Assert.Equal(GoldBoxNodeAnimeStatus.Full_Hold, cart.goldBoxNodeAnimeStatus);
		// The cart was added straight to GRoot, so the test disposes of it itself.
		cart.Dispose();
	}

	[Fact]
	public void TheHireGuideStartsForAFreeForemanAndAShaftWithoutOneOnceItsGuidesAreDone()
	{
		// Guide 8 isn't complete yet, so the check starts no guide.
		Start(0, 0);
		NotificationCenter.Default.Post("BackHomeGuideCheckNotification");
		Assert.Null(DataHandler<GuideDataHandler>.Instance.CurrentGuideData);

		// Guide 13 follows guide 8, the shaft unlock.
		DataHandler<GuideDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"8\": true, \"101\": true, \"102\": true, \"103\": true, \"104\": true, \"105\": true, \"106\": true, \"201\": true}}"));
		// Guide 8 is now done, but foreman 7 works on shaft 1, so no foreman is free.
		DataHandler<ForemanDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"7\": {\"mantoId\": 1}}}"));
		NotificationCenter.Default.Post("BackHomeGuideCheckNotification");
		Assert.Null(DataHandler<GuideDataHandler>.Instance.CurrentGuideData);

		// With foreman 7 free, guide 13 starts and points at shaft 1, which has no foreman.
		DataHandler<ForemanDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"7\": {\"mantoId\": 0}}}"));
		NotificationCenter.Default.Post("BackHomeGuideCheckNotification");
		GuideConfig guide = DataHandler<GuideDataHandler>.Instance.CurrentGuideData.GuideConfig;
		Assert.Equal(13, guide.Id);
		Assert.Equal(1, guide.ExtraData["mantoId"]);
	}
}

/*
 * Checks the battle shop, cost checks, chest slots and prop purchase through their handlers and
 * the recorded server requests. The constructor sets the server URL, loads the player, cleans the
 * socket manager and syncs the user at level 3. It also syncs 1000 gold and 50 dollars, two chest
 * slots and an empty prop table. It then registers for the chest and prop result notifications,
 * recording each as "Name:ErrorCode" in posted. Dispose drops those registrations and cleans the
 * socket manager again, so no queued request reaches the next test.
 */
using System;
using System.Collections.Generic;
using GameHTTP;
using GameLib.NotificationCenter;
using GameServer;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The battle shop, the cost checks, the chest slots and the prop purchase, through their handlers
/// and the server stand-in.
/// </summary>
public class DataHandlerTests : IDisposable
{
	/// <summary>
	/// Entries are added in the order the answers are handled.
	/// </summary>
	readonly List<string> posted = new List<string>();

	public DataHandlerTests()
	{
		CommonConfig.InitServerUrl();
		TestGame.LoadPlayer();
		WebSocketManager.Instance.Clean();
		DataHandler<UserDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"userId\": 20002, \"userLevel\": 3}}"));
		Resources(1000, 50);
		DataHandler<ChestDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"1\": {\"id\": 1, \"configId\": 2, \"unlockTime\": 0}, \"2\": {\"id\": 2, \"configId\": 3, \"unlockTime\": 0}}, \"openCount\": 1}"));
		DataHandler<PropDataHandler>.Instance.SetSyncData(Json("{\"main\": {}, \"maxId\": 0}"));
		// Registering with this as the owner lets Dispose drop all three with one call.
		foreach (string name in new[] { ChestNotification.UnlockChestResult, ChestNotification.OpenChestResult, PropNotification.BuyPropResult })
			NotificationCenter.Default.Register(name, this, msg => posted.Add(msg.Name + ":" + ((HTTPMessage)msg.UserInfo).ErrorCode));
	}

	public void Dispose()
	{
		NotificationCenter.Default.RemoveRegister(this);
		WebSocketManager.Instance.Clean();
	}

	static void Resources(int gold, int dollar)
	{
		// Rewrites both resource rows: 1 for gold and 2 for dollars.
		DataHandler<ResourceDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"1\": {\"id\": 1, \"count\": " + gold + "}, \"2\": {\"id\": 2, \"count\": " + dollar + "}}}"));
	}

	[Fact]
	public void BattleShopPriceAndGoodsComeFromTheBandThatHoldsTheUserLevel()
	{
		var shop = DataHandler<BattleShopDataHandler>.Instance;

		// Level 3: base 50, grade 2 ratio 7 over grade 1 ratio 3, rounded up.
		Assert.Equal(117, shop.GetCostCount(BattleShopType.Prop, 2));
		Assert.Equal(new[] { 1 }, Array.ConvertAll(shop.GetPropDatas(), x => x.id));

		// At level 6 the user is in a different band, which gives a price of 350, two props and
		// two weapons.
		DataHandler<UserDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"userLevel\": 6}}"));

		Assert.Equal(350, shop.GetCostCount(BattleShopType.Prop, 2));
		Assert.Equal(2, shop.GetPropDatas().Length);
		Assert.Equal(2, shop.GetWeaponOrArmorConfigDatas(EquipmentType.Weapon).Length);
	}

	[Fact]
	public void CostCheckAgainstThePlayersResourcesSaysEnoughOrWhatIsShort()
	{
		// Only 3 dollars are held, so cost 3 is short by 2 dollars. With true, only short
		// resources are listed; with false, gold is listed too, with 0 missing.
		Resources(1000, 3);
		var objects = ConfigHandler<ObjectDataHandler>.Instance;

		Assert.Equal(ServerErrorCode.NO_ERROR, objects.CheckEnough(1));
		Assert.Equal(ServerErrorCode.DOLLAR_NOT_ENOUGH, objects.CheckEnough(3));
		Assert.Equal(new[] { "resourceDollar:2" }, objects.GetLackCountList(3, true).ConvertAll(x => x.Key + ":" + x.Count).ToArray());
		Assert.Equal(new[] { "resourceGold:0", "resourceDollar:2" }, objects.GetLackCountList(3, false).ConvertAll(x => x.Key + ":" + x.Count).ToArray());
	}

	[Fact]
	public void ChestIsUnlockedThenOpenedAndEachAnswerUpdatesTheSlot()
	{
		var chests = DataHandler<ChestDataHandler>.Instance;

		Assert.Equal(ServerErrorCode.NO_ERROR, chests.WebUnlockChest(1));
		Engine.Tick(0.1f);

		// The slot id arrives as a long because request params hold JSON numbers.
		Assert.Equal("Chest/unlockChest", Server.Instance.Requests[0].Module + "/" + Server.Instance.Requests[0].Action);
		Assert.Equal(1L, Server.Instance.Requests[0].Params["slotId"]);
		Assert.Equal(ChestSlotStatus.Unlocking, chests.GetSlotData(1).Status);
		// Unlocking schedules a local notification under key 2.
		Assert.True(LocalNotifications.LocalNotificationCenter.Scheduled.ContainsKey(2));
		// One chest unlocks at a time.
		Assert.Equal(ServerErrorCode.CHEST_UNLOCKING, chests.WebUnlockChest(2));

		// Opening early costs the dollars of the time left: 18 of the 50 held.
		Assert.Equal(ServerErrorCode.NO_ERROR, chests.WebOpenChest(1));
		Engine.Tick(0.1f);

		// The open request is the second one recorded. The slot becomes Empty and the open count
		// rises from 1 to 2.
		Assert.Equal(1L, Server.Instance.Requests[1].Params["slotId"]);
		Assert.Equal(ChestSlotStatus.Empty, chests.GetSlotData(1).Status);
		Assert.Equal(2, chests.GetOpenCount());
		Assert.Equal(new[] { "UnlockChestResult:NO_ERROR", "OpenChestResult:NO_ERROR" }, posted);
	}

	[Fact]
	public void ChestErrorAnswerLeavesTheSlotAndAShortPlayerSendsNothing()
	{
		var chests = DataHandler<ChestDataHandler>.Instance;
		// The error is registered before the call, so the unlock answer carries CHEST_NOT_EXIST
		// and the slot stays Locked.
		Server.Instance.AnswerError("Chest", "unlockChest", (int)ServerErrorCode.CHEST_NOT_EXIST);

		chests.WebUnlockChest(1);
		Engine.Tick(0.1f);

		Assert.Equal(ChestSlotStatus.Locked, chests.GetSlotData(1).Status);
		Assert.Equal(new[] { "UnlockChestResult:CHEST_NOT_EXIST" }, posted);

		// Opening a locked gold chest at once costs 48 dollars.
		Resources(1000, 47);
		// 47 dollars is below 48, so the open is refused on the client, and Requests still holds
		// only the unlock.
		Assert.Equal(ServerErrorCode.DOLLAR_NOT_ENOUGH, chests.WebOpenChest(2));
		Engine.Tick(0.1f);
		Assert.Single(Server.Instance.Requests);
	}

	[Fact]
	public void PropIsBoughtAtItsShopPriceAndTheAnswerAddsIt()
	{
		var props = DataHandler<PropDataHandler>.Instance;
		Resources(100, 0);

		// 100 gold is below the shop price of 117, so nothing is sent, and the Single below
		// confirms it.
		Assert.Equal(ServerErrorCode.GOLD_NOT_ENOUGH, props.WebBuyProp(2));

		// The shop price (117), not the cost table's 200, is what the gold must cover.
		Resources(150, 0);
		Assert.Equal(ServerErrorCode.NO_ERROR, props.WebBuyProp(2));
		Engine.Tick(0.1f);

		ServerRequest sent = Assert.Single(Server.Instance.Requests);
		Assert.Equal("Prop/buyProp", sent.Module + "/" + sent.Action);
		Assert.Equal(2L, sent.Params["propId"]);
		Assert.Equal(1L, sent.Params["count"]);
		// The answer stores the bought prop under key 5 with configId 2.
		Assert.Equal(2, props.GetCacheData(5).configId);
		Assert.Equal(new[] { "BuyPropResult:NO_ERROR" }, posted);
	}
}

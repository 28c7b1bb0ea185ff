/*
 * Calls the item, storage and time reward handlers directly, without a booted screen, and checks
 * both the code each returns and what reached the test server. The constructor fills every table
 * these handlers read and moves the clock to the server's. It also clears the saved time reward
 * keys and subscribes to the three result notifications. A code other than NO_ERROR means the
 * handler refused before sending, which the tests confirm with an empty request list after a tick.
 * Answers only arrive after Engine.Tick, so counts and notifications are checked after it.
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
/// Items used on a manto, storage upgrades and time rewards: each request through its handler, then
/// the checks they make before sending.
/// </summary>
public class MantoHandlerTests : IDisposable
{
	/// <summary>
	/// Keeps each result notification whole, in posting order, so a test can read its name, its
	/// source and its UserInfo.
	/// </summary>
	readonly List<NotificationMessage> posted = new List<NotificationMessage>();

	public MantoHandlerTests()
	{
		CommonConfig.InitServerUrl();
		TestGame.LoadPlayer();
		// Drops any socket state the previous test left behind.
		WebSocketManager.Instance.Clean();
		// The time reward tests move the clock on: each test starts on the server's.
		NTPManger.Instance.SetServerTime(Server.Instance.Time);
		// Manto 1 works with a foreman whose ability is on; manto 2 is still locked.
		DataHandler<MantoDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"1\": {\"id\": 1, \"status\": 2}, \"2\": {\"id\": 2, \"status\": 0}}}"));
		DataHandler<ForemanDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"7\": {\"id\": 7, \"configId\": 4, \"mantoId\": 1, \"effectTime\": 3600}}}"));
		// Item 1 has two, item 2 has one and item 3 has none; the refusal test depends on these
		// counts.
		DataHandler<ItemDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"1\": {\"count\": 2}, \"2\": {\"count\": 1}, \"3\": {\"count\": 0}}}"));
		// Storage 1 costs 5 material1 and 2 material2 (cost 4); one material costs 10 dollars.
		DataHandler<StorageDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"1\": {\"id\": 1, \"level\": 1, \"current\": 300, \"limit\": 1000, \"unlockCostId\": 4}}}"));
		// With 2 of each material held and 5 of material1 required, the upgrade is 3 material1
		// short. At 10 dollars each that costs 30 dollars, which the 50 dollars in resource 2
		// below can cover.
		DataHandler<MaterialDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"1\": {\"id\": 1, \"count\": 2}, \"2\": {\"id\": 2, \"count\": 2}}}"));
		DataHandler<ResourceDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"2\": {\"id\": 2, \"count\": 50}}}"));
		// timeReward is unlocked as an empty entry; NoTimeRewardWhileItsSystemIsLocked replaces
		// this table with one that lacks it.
		DataHandler<UnlockSystemDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"manto\": {\"1\": true}, \"timeReward\": {}}}"));
		// Deleting the saved login time and index makes each time reward sequence start fresh.
		PlayerPrefs.DeleteKey(TimeRewardDatahandler.TimeRewardLoginTimeKey);
		PlayerPrefs.DeleteKey(TimeRewardDatahandler.TimeRewardIndexKey);
		foreach (string name in new[] { ItemNotification.UseResult, "UpgradeStorageResult", TimeRewardNotification.GetRewardResult })
			NotificationCenter.Default.Register(name, this, msg => posted.Add(msg));
	}

	public void Dispose()
	{
		NotificationCenter.Default.RemoveRegister(this);
		WebSocketManager.Instance.Clean();
	}

	/// <summary>
	/// Module and action of the request at that position in the server's log.
	/// </summary>
	string Sent(int index)
	{
		return Server.Instance.Requests[index].Module + "/" + Server.Instance.Requests[index].Action;
	}

	[Fact]
	public void ItemUsedOnAMantoIsSentAndTheNewCountPosted()
	{
		// WebUse takes the item id and then the manto id, as the two params sent show.
		Assert.Equal(ServerErrorCode.NO_ERROR, DataHandler<ItemDataHandler>.Instance.WebUse(1, 1));
		Engine.Tick(0.1f);

		Assert.Equal("Item/useItem", Sent(0));
		Assert.Equal(1L, Server.Instance.Requests[0].Params["itemId"]);
		Assert.Equal(1L, Server.Instance.Requests[0].Params["mantoId"]);
		Assert.Equal(1, DataHandler<ItemDataHandler>.Instance.GetItemCount(1));
		Assert.Equal(ItemNotification.UseResult, Assert.Single(posted).Name);
	}

	[Fact]
	public void ItemIsUsedOnlyOnAnActivatedMantoWithOneLeftAndASpeedUpOnlyWhileItsForemanWorks()
	{
		ItemDataHandler items = DataHandler<ItemDataHandler>.Instance;
		// Manto 2 has status 0 and is not activated, so the item is refused there.
		Assert.Equal(ServerErrorCode.UNLOCK_NOT_FINISH, items.WebUse(1, 2));
		// Item 3 has a count of 0.
		Assert.Equal(ServerErrorCode.ITEM_NOT_ENOUGH, items.WebUse(3, 1));
		// With the foreman's effectTime at 0, speed-up item 2 is refused on manto 1.
		DataHandler<ForemanDataHandler>.Instance.SetCacheData(Json("{\"main\": {\"7\": {\"effectTime\": 0}}}"));
		Assert.Equal(ServerErrorCode.ITEM_CANNOT_SPEEDUP, items.WebUse(2, 1));
		// Moving the foreman to manto 2 leaves manto 1 without a working foreman, so item 1 is
		// refused there too.
		DataHandler<ForemanDataHandler>.Instance.SetCacheData(Json("{\"main\": {\"7\": {\"mantoId\": 2}}}"));
		Assert.Equal(ServerErrorCode.ITEM_CANNOT_SPEEDUP, items.WebUse(1, 1));
		Engine.Tick(0.1f);
		// None of these refusals sent a request.
		Assert.Empty(Server.Instance.Requests);

		// An item that adds a line needs no foreman.
		DataHandler<ItemDataHandler>.Instance.SetCacheData(Json("{\"main\": {\"3\": {\"count\": 1}}}"));
		// Item 3 now has one held and needs no foreman, so it is accepted on manto 1 even though
		// the foreman works elsewhere.
		Assert.Equal(ServerErrorCode.NO_ERROR, items.WebUse(3, 1));
	}

	[Fact]
	public void StorageUpgradePaysTheMissingMaterialsInDollarsAndPostsItsResult()
	{
		Assert.Equal(ServerErrorCode.NO_ERROR, DataHandler<StorageDataHandler>.Instance.WebUpgradeStorage(1, true));
		Engine.Tick(0.1f);

		Assert.Equal("Storage/upgrade", Sent(0));
		Assert.Equal(1L, Server.Instance.Requests[0].Params["storageId"]);
		Assert.Equal(true, Server.Instance.Requests[0].Params["isUsingDollar"]);
		// The dollars paid for the missing materials travel on the request's userData: 3 material1
		// short at 10 dollars each makes 30.
		Assert.Equal(30L, ((HTTPRequest)posted[0].Source).userData);
		Assert.Equal(2, DataHandler<StorageDataHandler>.Instance.GetCacheData(1).Level);
		Assert.Equal("UpgradeStorageResult", Assert.Single(posted).Name);
	}

	[Fact]
	public void PlayerShortOfDollarsForTheMissingMaterialsSendsNoUpgrade()
	{
		// 29 dollars is one short of the 30 needed.
		DataHandler<ResourceDataHandler>.Instance.SetCacheData(Json("{\"main\": {\"2\": {\"count\": 29}}}"));

		Assert.Equal(ServerErrorCode.DOLLAR_NOT_ENOUGH, DataHandler<StorageDataHandler>.Instance.WebUpgradeStorage(1, true));
		Engine.Tick(0.1f);

		Assert.Empty(Server.Instance.Requests);
		Assert.Empty(posted);
	}

	[Fact]
	public void StorageUpgradeStopsAtTheTopLevelAndWithoutDollarsAtTheMaterialShortage()
	{
		StorageDataHandler storages = DataHandler<StorageDataHandler>.Instance;
		// Without dollars, the 2 material1 held fall short of the 5 required.
		Assert.False(storages.IsEnoughToUpgrade(1));
		Assert.Equal(ServerErrorCode.OBJECT_NOT_ENOUGH, storages.WebUpgradeStorage(1, false));

		// Five material1 cover the whole cost, so the dollar need drops to 0.
		DataHandler<MaterialDataHandler>.Instance.SetCacheData(Json("{\"main\": {\"1\": {\"count\": 5}}}"));
		Assert.True(storages.IsEnoughToUpgrade(1));
		Assert.Equal(0L, storages.GetDollarNeed(1));

		// At level 5 the upgrade is refused as top level, even though the materials still suffice.
		storages.SetCacheData(Json("{\"main\": {\"1\": {\"level\": 5}}}"));
		Assert.False(storages.IsEnoughToUpgrade(1));
		Assert.Equal(ServerErrorCode.STORAGE_TOP_LEVEL, storages.WebUpgradeStorage(1, true));
		Engine.Tick(0.1f);
		Assert.Empty(Server.Instance.Requests);
	}

	[Fact]
	public void TimeRewardIsSentAndPostedWithItsRewardId()
	{
		Assert.Equal(ServerErrorCode.NO_ERROR, TimeRewardDatahandler.Instance.WebRewardGetReward(4));
		Engine.Tick(0.1f);

		Assert.Equal("TimeReward/getReward", Sent(0));
		Assert.Equal(4L, Server.Instance.Requests[0].Params["rewardId"]);
		NotificationMessage result = Assert.Single(posted);
		Assert.Equal(TimeRewardNotification.GetRewardResult, result.Name);
		// The reward id comes back in UserInfo as a boxed int.
		Assert.Equal(4, result.UserInfo);
	}

	[Fact]
	public void TimeRewardsGiveEachHighTierRewardThenRepeatTheLowTierUntilALongAbsence()
	{
		TimeRewardDatahandler rewards = TimeRewardDatahandler.Instance;
		// Fixes the clock before recording the login, so the gaps measured below are exact.
		NTPManger.Instance.SetServerTime(2000000);
		rewards.SetLoginTime();

		// Manto 1 is the last activated: rewards 3 and 4, then 1 again and again.
		var given = new List<int>();
		// Four rewards in a row give the high tier 3 and 4 once each, then the low tier 1 over and
		// over.
		for (int i = 0; i < 4; i++)
			given.Add(rewards.DoPlayReward().RewardId);
		Assert.Equal(new[] { 3, 4, 1, 1 }, given);

		// Back within the hour: the sequence goes on from where it was.
		NTPManger.Instance.SetServerTime(2000000 + 3599);
		rewards.SetLoginTime();
		Assert.Equal(1, rewards.DoPlayReward().RewardId);

		// An hour away starts over at the high tier of the last activated manto, now manto 2.
		DataHandler<MantoDataHandler>.Instance.SetCacheData(Json("{\"main\": {\"2\": {\"status\": 2}}}"));
		// Another 3600 seconds after the last login is a full hour away, so the sequence restarts
		// at the high tier of manto 2, which is now activated.
		NTPManger.Instance.SetServerTime(2000000 + 3599 + 3600);
		rewards.SetLoginTime();
		Assert.Equal(4, rewards.DoPlayReward().RewardId);
	}

	[Fact]
	public void NoTimeRewardWhileItsSystemIsLocked()
	{
		DataHandler<UnlockSystemDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"manto\": {\"1\": true}}}"));
		NTPManger.Instance.SetServerTime(2000000);
		TimeRewardDatahandler.Instance.SetLoginTime();

		// With timeReward missing from the unlocked systems, DoPlayReward gives null, while manto
		// 1 still counts as unlocked and manto 2 does not.
		Assert.Null(TimeRewardDatahandler.Instance.DoPlayReward());
		Assert.True(DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("manto", "1"));
		Assert.False(DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("manto", "2"));
	}
}

/*
 * Exercises the bag cells, the offline reward rows, the piece guide and the daily rewards node
 * against a booted test game. Each test calls Start first. Start loads the player, sets the guide
 * data, boots the game and empties the recorded server requests. Dispose stops the game after
 * every test. Create loads a package, builds a named object from it and adds that object to the
 * root, so that ticks and clicks reach it.
 */
using System;
using System.IO;
using System.Linq;
using BackpackUI;
using FairyGUI;
using GameLib.NotificationCenter;
using GameServer;
using OfflineRewardUI;
using UsingCardUI;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The bag's cells (a boost card used through the item card's pick list, a prop with its count),
/// the offline reward's rows and their multiply, the guide over a composable cowboy piece and the
/// daily reward node made from its package.
/// </summary>
public class BagOfflinePieceTests : IDisposable
{
	static void Start()
	{
		TestGame.LoadPlayer();
		// The guide entries are set between loading the player and Boot, so they are already in
		// place when the game starts.
		DataHandler<GuideDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"101\": true, \"102\": true, \"103\": true, \"104\": true, \"105\": true, \"106\": true, \"201\": true}}"));
		TestGame.Boot();
		// Clearing the requests after Boot drops anything the boot itself sent, so a later
		// Assert.Empty on Requests only sees what the test did.
		Server.Instance.Requests.Clear();
	}

	public void Dispose()
	{
		TestGame.Stop();
	}

	static T Create<T>(string package, string name) where T : GObject
	{
		// The package must be added before CreateObject, because the object is looked up by
		// package and name.
		UIPackage.AddPackage(package);
		var node = (T)UIPackage.CreateObject(package, name);
		GRoot.inst.AddChild(node);
		return node;
	}

	[Fact]
	public void ABoostCardInTheBagOpensTheItemCardsPickListForItself()
	{
		Start();
		// The synced item 1 has a count of 2, which the cell renders as "X2".
		DataHandler<ItemDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"1\": {\"id\": 1, \"count\": 2}}}"));
		ItemData item = DataHandler<ItemDataHandler>.Instance.GetCacheData(1);
		var cell = Create<BuffCellNode>("BackpackUI", "BuffCellNode");
		cell.ItemData = item;
		Assert.Equal("X2", cell.countLabel.text);
		Assert.Equal(item.GetObjectData.Url, ((CommonUI.ItemIconNode)cell.iconNode).icon.url);

		// After the click, a 0.1 s tick lets the window open. The pick list then holds three rows
		// beyond the manto entries that are shown.
		cell.useButton.onClick.Call();
		Engine.Tick(0.1f);
		var window = GRoot.inst.GetChildren().OfType<UsingCardWindow>().Single();
		var list = (UsingCardNode)window.MainNode;
		Assert.Same(item, list.ItemData);
		Assert.Equal(DataHandler<MantoDataHandler>.Instance.ShowMantoDatas.Count + 3, list.list.numItems);

		// Closing and ticking 0.5 s removes the window, and no request is sent, so opening and
		// closing the list costs the player nothing.
		list.closeButton.onClick.Call();
		Engine.Tick(0.5f);
		Assert.Empty(GRoot.inst.GetChildren().OfType<UsingCardWindow>());
		Assert.Empty(Server.Instance.Requests);
	}

	[Fact]
	public void APropInTheBagShowsHowManyOfItTheBattleModeHas()
	{
		Start();
		var cell = Create<BackpackUI.PropCellNode>("BackpackUI", "PropCellNode");
		// The battle mode is set before Reload because the count the cell shows is read for that
		// mode.
		DataHandler<BattlePrepareDataHandler>.Instance.BattleModeType = "pvp";
		cell.Reload(DataHandler<PropDataHandler>.Instance.GetCacheData(1));
		Assert.Equal("X2", cell.count.text);
		// The star node lists one item per grade point of the prop.
		Assert.Equal(DataHandler<PropDataHandler>.Instance.GetCacheData(1).propData.grade, ((CommonUI.StarGradeNode)cell.starNode).list.numItems);
	}

	[Fact]
	public void TheOfflineRewardsRowsShowTheMultipliedCountPartWayThroughTheirEffect()
	{
		Start();
		// The same data object is shared by both rows, so the later Multiple change reaches the
		// gold row. 1500 gold is shortened to "X1.5K".
		var offline = new OfflineProductionData { goldCount = 1500 };
		var gold = Create<OfflineRewardGoldNode>("OfflineRewardUI", "OfflineRewardGoldNode");
		gold.offlineData = offline;
		var ore = Create<OfflineRewardOreNode>("OfflineRewardUI", "OfflineRewardOreNode");
		ore.offlineData = offline;
		ore.oreData = new ObjectKeyCount("ore1", 40);
		Assert.Equal("X1.5K", gold.countLabel.text);
		Assert.Equal("X40", ore.title);
		Assert.Equal(ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("ore1").Url, ore.icon);

		// With Multiple at 2 the final text is 1500 × 2 = 3000, shown as "X3K". At 0.5 s and 1.0 s
		// the old text remains, and the new text appears by 1.5 s.
		offline.Multiple = 2;
		gold.PlayMultiplyAnimation();
		Engine.Tick(0.5f);
		Assert.Equal("X1.5K", gold.countLabel.text);
		// The effect is added over the count while the count changes colour, then plays.
		Assert.Equal(4, gold.numChildren);
		Engine.Tick(0.5f);
		Assert.Equal(OfflineRewardGoldNodeAnimeStatus.Animate, gold.animeStatus);
		Assert.Equal("X1.5K", gold.countLabel.text);
		Engine.Tick(0.5f);
		Assert.Equal("X3K", gold.countLabel.text);
		Engine.Tick(1f);
		// By 2.5 s the status is Over and the effect is gone, which leaves one child fewer than
		// the 4 seen mid-effect.
		Assert.Equal(OfflineRewardGoldNodeAnimeStatus.Over, gold.animeStatus);
		Assert.Equal(3, gold.numChildren);
	}

	[Fact]
	public void ThePieceGuideStartsForTheFirstComposablePieceTheGoldCovers()
	{
		Start();
		// Piece 4 lacks pieces, piece 5 costs more than the 2500 gold held.
		DataHandler<CowboyPieceDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"4\": {\"id\": 4, \"count\": 3, \"composeCount\": 10, \"needGold\": 100}, \"5\": {\"id\": 5, \"count\": 10, \"composeCount\": 10, \"needGold\": 3000}, \"6\": {\"id\": 6, \"count\": 12, \"composeCount\": 10, \"needGold\": 3000}}}"));
		// This first post happens before any gold is set, and no guide starts.
		NotificationCenter.Default.Post("GuideStepSecondPieceRewardShowNotification");
		Assert.Null(DataHandler<GuideDataHandler>.Instance.CurrentGuideData);

		// At 3000 gold, piece 5 (10 of 10 pieces, 3000 gold) is the first piece that can be
		// composed and paid for. Piece 6 also qualifies but comes after it, so guide 42 carries
		// pieceId 5.
		DataHandler<ResourceDataHandler>.Instance.SetCacheData(Json("{\"main\": {\"1\": {\"id\": 1, \"count\": 3000}}}"));
		NotificationCenter.Default.Post("GuideStepSecondPieceRewardShowNotification");
		GuideConfig guide = DataHandler<GuideDataHandler>.Instance.CurrentGuideData.GuideConfig;
		Assert.Equal(42, guide.Id);
		Assert.Equal(5, guide.ExtraData["pieceId"]);
	}

	[Fact]
	public void TheDailyRewardsNodeIsMadeFromItsPackage()
	{
		Start();
		var node = Create<DailyUI.DailyRwardsNode>("DailyUI", "DailyRwardsNode");
		// Each field's name matches the child it is bound to.
		Assert.Equal("titleLabel infoButton bgImage grabButton closeButton list", string.Join(" ",
			new GObject[] { node.titleLabel, node.infoButton, node.bgImage, node.grabButton, node.closeButton, node.list }.Select(x => x.name)));
	}
}

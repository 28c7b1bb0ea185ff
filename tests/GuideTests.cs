using System;
using System.Collections.Generic;
using System.Linq;
using EducationUI;
using FairyGUI;
using GameLib.MVC.Handler;
using GameLib.NotificationCenter;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>
/// The guides as the game runs them: each login makes the configured guides' triggers, the one
/// that fires runs its steps on the guide layer, and a guide whose steps are done is complete.
/// </summary>
public class GuideTests : IDisposable
{
	/// <summary>
	/// Starts the game with the test player, who has completed the guides given.
	/// </summary>
	static void Start(params int[] completed)
	{
		Start(null, completed);
	}

	/// <summary>
	/// Starts the game with the test player, that tab's system unlocked (null: none).
	/// </summary>
	static void Start(string tab, params int[] completed)
	{
		TestGame.LoadPlayer();
		if (tab != null)
			Server.Instance.PlayerTable("unlockSystem").dictionaryValue("main")[tab] = new Dictionary<string, object>();
		var main = new Dictionary<string, object>();
		foreach (int id in completed)
			main[id.ToString()] = true;
		DataHandler<GuideDataHandler>.Instance.SetSyncData(new Dictionary<string, object> { { "main", main } });
		// The login merges into the table held: other tests' unlocked systems are dropped first.
		DataHandler<UnlockSystemDataHandler>.Instance.SetSyncData(Server.Instance.PlayerTable("unlockSystem"));
		TestGame.Boot();
	}

	/// <summary>
	/// The tables that the tests here change stay with their handlers: the next tests get the test
	/// player's.
	/// </summary>
	public void Dispose()
	{
		TestGame.Stop();
		DataHandler<UnlockSystemDataHandler>.Instance.SetSyncData(Server.Instance.PlayerTable("unlockSystem"));
		DataHandler<PveDataHandler>.Instance.SetSyncData(null);
		DataHandler<ForemanDataHandler>.Instance.SetSyncData(null);
		DataHandler<FoodDataHandler>.Instance.SetSyncData(null);
		DataHandler<MantoDataHandler>.Instance.SetCacheData(TestGame.Json("{\"main\": {\"1\": {\"productCount\": {}}}}"));
	}

	static void Click(string tab)
	{
		EducationNode.educationNode.GetChild(tab).onClick.Call();
	}

	static int Guiding()
	{
		GuideData guide = DataHandler<GuideDataHandler>.Instance.CurrentGuideData;
		return guide == null ? 0 : guide.GuideConfig.Id;
	}

	/// <summary>
	/// The arena window, with the bounty table that its bounty button reads.
	/// </summary>
	static ArenaWindow Arena()
	{
		DataHandler<BountyDataHandler>.Instance.SetSyncData(JsonParse.DeserializeObject<Dictionary<string, object>>("{\"main\": {\"1\": {\"id\": 1}}}"));
		ArenaWindow arena = new ArenaWindow("pvp", false);
		PopupManager.Instance.ShowWindow(arena);
		Engine.Tick(0.5f);
		return arena;
	}

	static GuideLayer Layer()
	{
		return GlobalController.Instance.GuideLayer;
	}

	[Fact]
	public void ANewPlayersMainScreenStartsGuide101WithItsDialogue()
	{
		Start();

		Assert.Equal(101, Guiding());
		Assert.Same(Layer(), GRoot.inst.GetChildAt(1));
		Assert.True(Layer().visible && Layer().background.visible && Layer().dialogue.visible);
		Assert.Equal("guide101", Layer().dialogue.text);
	}

	[Fact]
	public void TheTouchThatEndsGuide101MarksItCompleteOnTheDeviceAndBrings102()
	{
		Start();
		Assert.Equal(101, Guiding());
		Assert.False(DataHandler<GuideDataHandler>.Instance.GetGuideComplete(102));

		Server.Instance.Requests.Clear();
		Layer().onClick.Call();

		Assert.True(DataHandler<GuideDataHandler>.Instance.GetGuideComplete(101));
		// Its step is reported complete, flagged on the device as reported.
		Assert.Equal(1, PlayerPrefs.GetInt("guideLogType_101_1"));
		Assert.Equal(102, Guiding());
		Assert.Equal("guide102", Layer().dialogue.text);
		// The completion is no request: it stays in the device's guide table.
		Assert.Empty(Server.Instance.Requests);
		DataHandler<GuideDataHandler>.Instance.ReloadUserData();
		Assert.True(DataHandler<GuideDataHandler>.Instance.GetGuideComplete(101));
	}

	[Fact]
	public void AnAnswerThatRaisesTheLevelLeavesGuide101ToTheTouchThatCompletesIt()
	{
		Start();
		Assert.Equal(101, Guiding());

		ModuleManager.Instance.SetObjects(TestGame.Json("{\"user\": {\"main\": {\"userLevel\": 4}}}"));
		Assert.Equal(4, DataHandler<UserDataHandler>.Instance.GameUserData.userLevel);
		Assert.Equal(101, Guiding());
		Assert.True(Layer().visible && Layer().dialogue.visible);

		Layer().onClick.Call();
		Assert.True(DataHandler<GuideDataHandler>.Instance.GetGuideComplete(101));
	}

	[Fact]
	public void TheArenaGuideStartsWhenTheArenaShowsAndItsWaitStepEndsItByTimeNotByTouch()
	{
		// Guides 101 and 102 end on a touch each, which leaves the layer on the stage.
		Start();
		Layer().onClick.Call();
		Layer().onClick.Call();
		Assert.Equal(0, Guiding());
		Assert.False(Layer().visible);

		Arena();
		Assert.Equal(201, Guiding());
		Assert.Equal("guide201", Layer().dialogue.text);
		// The layer lies over the arena: a touch reaches the guide.
		Assert.Same(Layer(), GRoot.inst.GetChildAt(GRoot.inst.numChildren - 1));

		Layer().onClick.Call();
		Assert.Equal(201, Guiding());
		Assert.False(Layer().background.visible);
		Layer().onClick.Call();
		Assert.Equal(201, Guiding());

		Engine.Tick(1.1f);
		Assert.Equal(0, Guiding());
		Assert.True(DataHandler<GuideDataHandler>.Instance.GetGuideComplete(201));
	}

	[Fact]
	public void ANewbieGuideWaitsForItsTabAndForNoWindowOnTop()
	{
		// Guide 14, the shaft unlock that a window closed over the trade tab offers, is done too.
		Start("tradeTab", 14, 101, 102, 201);
		ArenaWindow arena = Arena();
		Assert.Equal(0, Guiding());

		// Guide 103 is for the trade tab: under the arena it doesn't start.
		Click("tradeTab");
		Assert.Equal(0, Guiding());

		arena.CloseBtnEvent();
		Engine.Tick(1f);
		Click("mantoTab");
		Assert.Equal(0, Guiding());
		Click("tradeTab");
		Assert.Equal(103, Guiding());
	}

	/// <summary>
	/// The newbie and arena guides, which start before the others.
	/// </summary>
	static readonly int[] Newbie = { 101, 102, 103, 104, 105, 106, 201 };

	static bool Complete(int guideId)
	{
		return DataHandler<GuideDataHandler>.Instance.GetGuideComplete(guideId);
	}

	[Fact]
	public void ThePveGuidesStartOverAWonStageAndOverTheAdventureAtTheirChapterAndStage()
	{
		Start(Newbie);
		PopupManager.Instance.ShowWindow(new BattlePVEResultWindow(1, (int)BattleResultStatus.Lose));
		Assert.Equal(0, Guiding());
		PopupManager.Instance.ShowWindow(new BattlePVEResultWindow(1, (int)BattleResultStatus.Win));
		Assert.Equal(701, Guiding());
		Layer().onClick.Call();
		Assert.True(Complete(701));

		PopupManager.Instance.ShowWindow(new PVEAdventureWindow());
		Assert.Equal(0, Guiding());
		ModuleManager.Instance.SetObjects(TestGame.Json("{\"pve\": {\"main\": {\"chapterId\": 1, \"stageId\": 1}}}"));
		PopupManager.Instance.ShowWindow(new PVEAdventureWindow());
		Assert.Equal(702, Guiding());
	}

	[Fact]
	public void TheForemanGuidesStartOnTheMantoTabForACoolingSkillAndWithFoodForAnUpgrade()
	{
		Start("tradeTab", Newbie);
		// Foreman 1 works on shaft 1, its skill cooling for a minute; its step up costs 200 gold.
		ModuleManager.Instance.SetObjects(TestGame.Json("{\"foreman\": {\"main\": {\"1\": {\"id\": 1, \"configId\": 1, \"level\": 1, \"mantoId\": 1, \"cooldownTime\": 1000060}}}, "
			+ "\"unlockSystem\": {\"main\": {\"foremanSkillRefresh\": {}, \"shortcutUpgradeCowboy\": {}}}}"));
		Click("tradeTab");
		Assert.Equal(0, Guiding());
		Click("mantoTab");
		Assert.Equal(703, Guiding());
		Layer().onClick.Call();
		Assert.True(Complete(703));

		// Guide 704 asks for a food held.
		Click("tradeTab");
		Assert.Equal(0, Guiding());
		ModuleManager.Instance.SetObjects(TestGame.Json("{\"food\": {\"main\": {\"1\": {\"id\": 1, \"count\": 3}}}}"));
		Click("mantoTab");
		Assert.Equal(704, Guiding());
	}

	[Fact]
	public void TheWeaponTabsGuidePointsAtTheDailyRewardButtonWhoseTouchCompletesIt()
	{
		Start("weaponTab", Newbie);
		EducationNode main = EducationNode.educationNode;
		Click("weaponTab");
		Assert.Equal(706, Guiding());
		Assert.True(Layer().gesture.visible && Layer().background.visible);
		Assert.Equal("21", main.dailyRewardBtn.displayObject.sortingLayerName);
		Layer().onClick.Call();
		Assert.Equal(706, Guiding());

		main.dailyRewardBtn.guideTouch.onClick.Call();
		Assert.True(Complete(706));
		Assert.False(Layer().gesture.visible);
		Assert.Equal(NGraphics.sortingLayer, main.dailyRewardBtn.displayObject.sortingLayerName);
	}

	[Fact]
	public void TheCardPackGuideDropsTheEntriesAndItsTouchGoesUpToTheCowboyButtonThenThePacksOpeningHasItsDialogue()
	{
		Start("tradeTab", Newbie);
		EducationNode main = EducationNode.educationNode;
		ModuleManager.Instance.SetObjects(TestGame.Json("{\"cowboyPackage\": {\"main\": {\"1\": {\"count\": 1}}}, \"unlockSystem\": {\"main\": {\"cowboy\": {}}}}"));
		Click("tradeTab");
		Assert.Equal(41, Guiding());
		Engine.Tick(0.5f);
		Assert.Equal(BoxState.show, main.entryComboxBox.state);
		CowboyBtn cowboyBtn = (CowboyBtn)main.entryComboxBox.entryListNode.getBtn("cowboy");
		Assert.True(Layer().gesture.visible);
		GRoot.inst.Touch(cowboyBtn.guideTouch);
		Assert.True(Complete(41));
		Assert.IsType<CowboyPackageWindow>(PopupManager.Instance.GetTopWindow());

		PopupManager.Instance.ShowWindow(new OpenPackageWindow(1));
		Assert.Equal(712, Guiding());
		Assert.Equal("guide712", Layer().dialogue.text);
		Layer().onClick.Call();
		Assert.True(Complete(712));
	}

	[Fact]
	public void TheWestShopGuideTalksOffTheWeaponPageAndEndsAtOnceOnIt()
	{
		Start("tradeTab", Newbie.Concat(new[] { 706 }).ToArray());
		ModuleManager.Instance.SetObjects(TestGame.Json("{\"unlockSystem\": {\"main\": {\"westShop\": {}}}}"));
		Click("tradeTab");
		Assert.Equal(61, Guiding());
		Assert.Equal("guide61", Layer().dialogue.text);
		Layer().onClick.Call();
		Assert.True(Complete(61));
	}

	[Fact]
	public void AnAnswerThatUnlocksTheTradeOrTheBattleTabStartsItsGuide()
	{
		Start(101, 102, 103, 104, 105, 106, 201);
		Assert.Equal(0, Guiding());

		// The test player holds the 20 ore that the trade tab's guide asks.
		Server.Instance.Push("UnlockSystem", "change", TestGame.Json("{\"changeObject\": {\"unlockSystem\": {\"main\": {\"tradeTab\": {}}}}}"));
		Engine.Tick(0.1f);
		Assert.Equal(21, Guiding());
		Layer().onClick.Call();

		Server.Instance.Push("UnlockSystem", "change", TestGame.Json("{\"changeObject\": {\"unlockSystem\": {\"main\": {\"battleTab\": {}}}}}"));
		Engine.Tick(0.1f);
		Assert.Equal(31, Guiding());
	}

	[Fact]
	public void AWindowClosedOverTheTradeTabOffersTheNextShaftWhileTheOrderOfThePlayersLevelIsShort()
	{
		// The test player, at level 3, holds shaft 2's unlock but not the ore of order 2, which
		// shaft 2 unlocks at level 3.
		Start("tradeTab", 101, 102, 103, 201);
		Click("tradeTab");
		TradeLockedWindow notice = new TradeLockedWindow();
		PopupManager.Instance.ShowWindow(notice);
		Assert.Equal(0, Guiding());

		notice.CloseBtnEvent();
		Engine.Tick(1f);
		Assert.Equal(14, Guiding());
	}

	[Fact]
	public void TheOreReminderStartsOnceTheWorkingShaftHasProductsWaiting()
	{
		Start(Newbie);
		// Foreman 1 works on shaft 1, and shaft 2 works too; no product waits on shaft 1's lines.
		ModuleManager.Instance.SetObjects(TestGame.Json("{\"foreman\": {\"main\": {\"1\": {\"id\": 1, \"configId\": 1, \"level\": 1, \"mantoId\": 1}}}, \"manto\": {\"main\": {\"2\": {\"status\": 2}}}}"));
		NotificationCenter.Default.Post(NotificationDefine.RemindToSetForemanTriggerNotification);
		Assert.Equal(0, Guiding());

		ModuleManager.Instance.SetObjects(TestGame.Json("{\"manto\": {\"main\": {\"1\": {\"productCount\": {\"2\": 5}}}}}"));
		NotificationCenter.Default.Post(NotificationDefine.RemindToSetForemanTriggerNotification);
		Assert.Equal(707, Guiding());
	}
}

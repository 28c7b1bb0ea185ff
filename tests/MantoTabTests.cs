/*
 * Boots the test game with a player whose shaft 2 status each test chooses, then drives the manto
 * tab cells, the mileage reward window and the item card's pick list by calling their click
 * handlers and ticking the engine. Requests that reach the test server are read back as module,
 * action and mantoId. Result notifications are read back as name, mantoId and error code, so a
 * test checks both what was sent and how it was answered. AnswerError makes the server refuse one
 * action, whereas a refusal by the handler itself shows up as no request at all. Dispose puts back
 * the shafts, guides and foremen that some tests change before stopping the game.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonUI;
using EducationUI;
using FairyGUI;
using GameHTTP;
using GameLib.NotificationCenter;
using GameServer;
using UnityEngine;
using UsingCardUI;
using Xunit;

/// <summary>
/// The main screen's mine-shaft tab: the player's shafts in the list, unlocking a locked one,
/// activating an unlocked one and collecting working ones through the server, the mileage rewards,
/// what the handler refuses before sending, and the item card's pick list over the shafts.
/// </summary>
public class MantoTabTests : IDisposable
{
	/// <summary>
	/// Each entry is a notification name, the mantoId of the request that caused it and the
	/// answer's ErrorCode.
	/// </summary>
	readonly List<string> posted = new List<string>();

	/// <summary>
	/// Starts the game with the test player, whose shaft 2 is in that status (shaft 1 works), its
	/// manto table changed as the test asks.
	/// </summary>
	void Start(MantoStatus shaftTwo, Action<Dictionary<string, object>> change = null)
	{
		TestGame.LoadPlayer();
		// The table is edited on the server before the boot, so the login loads it in the state
		// the test wants.
		Dictionary<string, object> manto = Server.Instance.PlayerTable("manto");
		manto.dictionaryValue("main").dictionaryValue("2")["status"] = (long)shaftTwo;
		if (change != null)
			change(manto);
		TestGame.Boot();
		// Requests made during the boot are cleared, so Requests() shows only what the test itself
		// causes.
		Server.Instance.Requests.Clear();
		foreach (string name in new[] { "MantoUnlockResult", "MantoActivateResult", "MantoCollectResult" })
			NotificationCenter.Default.Register(name, this, msg => posted.Add(name + " " + ((HTTPRequest)msg.Source).Params["mantoId"] + " " + ((HTTPMessage)msg.UserInfo).ErrorCode));
	}

	public void Dispose()
	{
		NotificationCenter.Default.RemoveRegister(this);
		// Shafts 3-6 and the guides as the test player has them, for the tests that follow.
		DataHandler<MantoDataHandler>.Instance.SetCacheData(TestGame.Json("{\"main\": {\"3\": {\"status\": 0}, \"4\": {\"status\": 0}, \"5\": {\"status\": 0}, \"6\": {\"status\": 0}}}"));
		// An empty guide table and null foremen undo what the starter pack and foreman tests set.
		DataHandler<GuideDataHandler>.Instance.SetSyncData(new Dictionary<string, object>());
		DataHandler<ForemanDataHandler>.Instance.SetSyncData(null);
		TestGame.Stop();
	}

	/// <summary>
	/// The manto tab is the main screen's child named manto.
	/// </summary>
	static MantoNode Tab()
	{
		return (MantoNode)EducationNode.educationNode.GetChild("manto");
	}

	static string Requests()
	{
		// Joins every request as module/action followed by its mantoId, separated by commas.
		return string.Join(", ", Server.Instance.Requests.Select(x => x.Module + "/" + x.Action + " " + x.Params["mantoId"]));
	}

	[Fact]
	public void TheTabListsTheShaftsUpToTheNextToUnlockThenTheComingSoonOne()
	{
		Start(MantoStatus.Locked);

		Assert.Equal(EducationNode.educationNode.currentList, Tab().list);
		// The ground, shafts 1 and 2, the coming-soon shaft and the bottom.
		Assert.Equal(5, Tab().list.numItems);
		MantoCellNode first = Tab().GetMantoCellNode(1), second = Tab().GetMantoCellNode(2);
		Assert.Equal("activate", first.status.selectedPage);
		Assert.Equal("1", first.mantoLayerLabel.text);
		Assert.Equal("locked", second.status.selectedPage);
		Assert.Equal("normal", second.lockNode.status.selectedPage);
		// The 1K unlock cost shows as plain text because the player can afford it; a player who
		// cannot sees it wrapped in red markup, as the next test shows.
		Assert.Equal("1K", second.lockNode.costNode.costLabel.text);
		Assert.Equal("ui://CommonUI/gold", second.lockNode.costNode.costIcon.url);
		Assert.Equal("ui://CommonUI/ore1", second.lockNode.iconNode.icon);
		Assert.Equal("ui://MantoBgUI/MantoBg2", second.mantoBg.icon);
		// Row 3 is the coming-soon cell, after the ground and shafts 1 and 2; it has no MantoData
		// of its own.
		MantoCellNode comeSoon = (MantoCellNode)Tab().list.GetChildAt(3);
		Assert.Null(comeSoon.MantoData);
		Assert.Equal("comeSoon", comeSoon.status.selectedPage);
		Assert.Equal("27", comeSoon.lockNode.mantoIdLabel.text);
	}

	[Fact]
	public void UnlockingALockedShaftPaysAndTheAnswerShowsItsCountdown()
	{
		Start(MantoStatus.Locked);
		MantoCellNode cell = Tab().GetMantoCellNode(2);

		// The tap makes the cell stop taking touches at once, before the answer, and the answer
		// makes it touchable again.
		cell.lockNode.unlockBtn.onClick.Call();
		Assert.False(cell.touchable);
		Engine.Tick(0.1f);

		Assert.Equal("Manto/unlock 2", Requests());
		Assert.Equal(new[] { "MantoUnlockResult 2 NO_ERROR" }, posted);
		Assert.True(cell.touchable);
		Assert.Equal("unlocking", cell.status.selectedPage);
		Assert.Equal(MantoStatus.Unlocking, DataHandler<MantoDataHandler>.Instance.GetCacheData(2).Status);
		// The answer starts a ten-minute unlocking countdown on the cell.
		Assert.Equal("10m 0s", cell.unlockingNode.timeLabel.text);
		// Gold starts at 2.5K, as the refused case later shows, so paying 1K leaves 1.5K.
		Assert.Equal("1.5K", EducationNode.educationNode.statusNode.gold.count.text);
	}

	[Fact]
	public void APlayerShortOfTheCostSeesItRedAndGetsTheLackAlertWithoutARequest()
	{
		Start(MantoStatus.Locked);
		// Resource 1 is set to 600 against the 1K cost, so 400 is missing and the alert names
		// exactly that amount.
		DataHandler<ResourceDataHandler>.Instance.SetSyncData(JsonParse.DeserializeObject<Dictionary<string, object>>("{\"main\": {\"1\": {\"id\": 1, \"count\": 600}, \"2\": {\"id\": 2, \"count\": 40}}}"));
		MantoCellNode cell = Tab().GetMantoCellNode(2);
		Assert.Equal("[color=#ff2a00]1K[/color]", cell.lockNode.costNode.costLabel.text);

		cell.lockNode.unlockBtn.onClick.Call();
		Engine.Tick(0.1f);

		Assert.Empty(Server.Instance.Requests);
		// A refusal made before sending leaves the cell touchable and sends nothing.
		Assert.True(cell.touchable);
		var alert = (AlertPopupWindow)PopupManager.Instance.GetTopWindow().MainNode;
		Assert.EndsWith("Gold x400", alert.contentLabel.text);
	}

	[Fact]
	public void ActivatingAnUnlockedShaftSendsItAndItsUnlockAnimationEndsOnTheReward()
	{
		Start(MantoStatus.Unlocked);
		MantoCellNode cell = Tab().GetMantoCellNode(2);
		Assert.Equal("unlocked", cell.status.selectedPage);

		// Tapping the unlocked node sends the activation.
		cell.unlockedNode.onClick.Call();
		Engine.Tick(0.1f);

		Assert.Equal("Manto/activate 2", Requests());
		Assert.Equal(new[] { "MantoActivateResult 2 NO_ERROR" }, posted);
		Assert.Equal(MantoStatus.Activate, DataHandler<MantoDataHandler>.Instance.GetCacheData(2).Status);
		// The blast plays over the shaft and the screen takes no touch until it ends.
		Assert.True(cell.tipsLabel.visible);
		Assert.False(EducationNode.educationNode.touchable);

		// After three seconds the animation has ended, the screen takes touches again and the
		// mileage reward window is on top.
		Engine.Tick(3f);
		Assert.True(EducationNode.educationNode.touchable);
		Assert.IsType<MantoRewardWindow>(PopupManager.Instance.GetTopWindow());
	}

	[Fact]
	public void AnUnlockingShaftTurnsUnlockedOnceItsTimeHasPassedAndATapActivatesIt()
	{
		// The four-second tick below passes unlockTime. Requests() shows only the activate
		// afterwards, so the turn to unlocked needs no request.
		Start(MantoStatus.Unlocking, manto => manto.dictionaryValue("main").dictionaryValue("2")["unlockTime"] = 1000003L);
		MantoCellNode cell = Tab().GetMantoCellNode(2);
		Assert.Equal("unlocking", cell.status.selectedPage);

		Engine.Tick(4f);
		Assert.Equal("unlocked", cell.status.selectedPage);

		cell.unlockedNode.onClick.Call();
		Engine.Tick(3f);
		Assert.Equal("Manto/activate 2", Requests());
		Assert.Equal(MantoStatus.Activate, DataHandler<MantoDataHandler>.Instance.GetCacheData(2).Status);
	}

	[Fact]
	public void CollectingTwoWorkingShaftsSendsACollectEachAndTheAnswerReachesTheStatusBarOreAndStorage()
	{
		Start(MantoStatus.Activate);

		// Both taps come before a tick, so both collects are sent before either is answered.
		Tab().GetMantoCellNode(1).activateNode.collectBtn.onClick.Call();
		Tab().GetMantoCellNode(2).activateNode.collectBtn.onClick.Call();
		Engine.Tick(0.1f);

		Assert.Equal("Manto/collect 1, Manto/collect 2", Requests());
		Assert.Equal(new[] { "MantoCollectResult 1 NO_ERROR", "MantoCollectResult 2 NO_ERROR" }, posted);
		// Gold rises from 2.5K to 3.2K once both collects are answered.
		Assert.Equal("3.2K", EducationNode.educationNode.statusNode.gold.count.text);
		Assert.Equal(15, DataHandler<StorageDataHandler>.Instance.GetCacheData(1).RealCurrent);
		// The ore held shows the 40 collected step by step, once a second.
		OreData ore = DataHandler<OreDataHandler>.Instance.GetCacheData(1);
		// realCount holds the collected 40 at once while count is still below it; ten seconds of
		// ticks bring count up to it.
		Assert.Equal(40, ore.realCount);
		Assert.True(ore.count < 40);
		Engine.Tick(10f);
		Assert.Equal(40, ore.count);
	}

	[Fact]
	public void TheMileageWindowAfterAnActivationShowsEachStepsGoldAndRewardAndClaimsAReachedStep()
	{
		// The manto table's mileageReward list marks step 3 as completed and step 4 as not.
		Start(MantoStatus.Unlocked, manto => manto["mileageReward"] = TestGame.Json("{\"list\": [{\"id\": 3, \"completed\": true}, {\"id\": 4}]}")["list"]);
		Tab().GetMantoCellNode(2).unlockedNode.onClick.Call();
		Engine.Tick(3f);
		// The activation's animation ends on the mileage window, whose list holds one cell per
		// step.
		GList list = ((MantoRewardWindow)PopupManager.Instance.GetTopWindow()).mainNode.mainNode.list;
		var reached = (MantoRewardUI.MantoRewardCellNode)list.GetChildAt(0);
		var next = (MantoRewardUI.MantoRewardCellNode)list.GetChildAt(1);
		// The reached step offers claim with its gold line and one reward; the next step is locked
		// and holds two rewards.
		Assert.Equal(new[] { "claim", "10K", "500" }, new[] { reached.status.selectedPage, reached.goldLabel.text, ((ObjectIconNode2)reached.rewardList.GetChildAt(0)).countLabel.text });
		Assert.Equal(new[] { "locked", "20K", "1.5K", "10" }, new[] { next.status.selectedPage, next.goldLabel.text,
			((ObjectIconNode2)next.rewardList.GetChildAt(0)).countLabel.text, ((ObjectIconNode2)next.rewardList.GetChildAt(1)).countLabel.text });

		// Claiming sends the step's id as mileageRewardId rather than a mantoId.
		reached.claimBtn.onClick.Call();
		Engine.Tick(0.1f);

		ServerRequest claim = Server.Instance.Requests.Last();
		Assert.Equal("Manto/claimMileageReward 3", claim.Module + "/" + claim.Action + " " + claim.Params["mileageRewardId"]);
		Assert.Equal("claimed", reached.status.selectedPage);
		// Gold goes from 2.5K to 3K, the 500 reward shown on the reached step.
		Assert.Equal("3K", EducationNode.educationNode.statusNode.gold.count.text);
	}

	[Fact]
	public void ARefusedCollectOrClaimShowsTheErrorAlertAndChangesNothingAndAStepNotReachedSendsNoClaim()
	{
		// Shaft 2 stays locked, so shaft 1 is the only one to collect; mileage step 1 is reached
		// and step 2 is not.
		Start(MantoStatus.Locked, manto => manto["mileageReward"] = TestGame.Json("{\"list\": [{\"id\": 1, \"completed\": true}, {\"id\": 2}]}")["list"]);
		// Both refusals are set before any tap, so the collect and the first claim both come back
		// as errors.
		Server.Instance.AnswerError("Manto", "collect", (int)ServerErrorCode.UNLOCK_NOT_FINISH);
		Server.Instance.AnswerError("Manto", "claimMileageReward", (int)ServerErrorCode.MILEAGE_REWARD_HAS_CLAIM);
		// The mileage window is opened directly here rather than through an activation.
		PopupManager.Instance.ShowWindow(new MantoRewardWindow());
		GList list = ((MantoRewardWindow)PopupManager.Instance.GetTopWindow()).mainNode.mainNode.list;
		var reached = (MantoRewardUI.MantoRewardCellNode)list.GetChildAt(0);
		// Reads the content of whichever alert is on top at the moment it is called.
		Func<string> alert = () => ((AlertPopupWindow)PopupManager.Instance.GetTopWindow().MainNode).contentLabel.text;

		Tab().GetMantoCellNode(1).activateNode.collectBtn.onClick.Call();
		Engine.Tick(0.1f);
		Assert.Equal("ServerErrorKey-1402", alert());
		reached.claimBtn.onClick.Call();
		Engine.Tick(0.1f);
		Assert.Equal("ServerErrorKey-1407", alert());
		((MantoRewardUI.MantoRewardCellNode)list.GetChildAt(1)).claimBtn.onClick.Call();
		Engine.Tick(0.1f);
		Assert.Equal("ServerErrorKey-1408", alert());

		// Only two requests reached the server: the collect and the claim of the reached step.
		Assert.Equal(new[] { "Manto/collect", "Manto/claimMileageReward" }, Server.Instance.Requests.Select(x => x.Module + "/" + x.Action));
		Assert.Equal("claim", reached.status.selectedPage);
		Assert.Equal("2.5K", EducationNode.educationNode.statusNode.gold.count.text);
		// The refused collect leaves ore 1 at 25 and the reached step still offering its claim.
		Assert.Equal(25, DataHandler<OreDataHandler>.Instance.GetCacheData(1).realCount);
	}

	[Fact]
	public void ActivatingTheSixthShaftOffersTheStarterPack()
	{
		TestGame.LoadPlayer();
		Dictionary<string, object> shafts = Server.Instance.PlayerTable("manto").dictionaryValue("main");
		// Shafts 2 to 5 get status 2, the working status the pick list test reads as Activate;
		// shaft 6 gets status 3 and is the one whose unlocked node is tapped below.
		for (int id = 2; id <= 6; id++)
			shafts[id.ToString()] = TestGame.Json("{\"id\": " + id + ", \"status\": " + (id == 6 ? 3 : 2) + "}");
		// Guides 101, 102 and 103 are set to true in the guide table before the boot; Dispose
		// empties it again.
		DataHandler<GuideDataHandler>.Instance.SetSyncData(TestGame.Json("{\"main\": {\"101\": true, \"102\": true, \"103\": true}}"));
		TestGame.Boot();
		Server.Instance.Requests.Clear();

		Tab().GetMantoCellNode(6).unlockedNode.onClick.Call();
		Engine.Tick(0.1f);

		Assert.Equal("Manto/activate 6", Requests());
		// The popup on top holds a list whose first child is the pack on offer.
		var starter = (FairyGUI.GComponent)((FairyGUI.GComponent)PopupManager.Instance.GetTopWindow().MainNode.GetChild("list")).GetChildAt(0);
		Assert.Equal("STARTER PACK", starter.GetChild("nameLabel").text);
		// The unlock blast plays to its end.
		Engine.Tick(3f);
	}

	[Fact]
	public void AnUnlockTheServerRefusesLeavesTheShaftLockedAndTouchable()
	{
		Start(MantoStatus.Locked);
		// Here the server refuses the unlock, unlike the next test, where the handler refuses
		// before sending.
		Server.Instance.AnswerError("Manto", "unlock", (int)ServerErrorCode.UNLOCK_LEVEL_NOT_ENOUGH);
		MantoCellNode cell = Tab().GetMantoCellNode(2);

		cell.lockNode.unlockBtn.onClick.Call();
		Engine.Tick(0.1f);

		// The refusal still posts the result with its code, and the cell stays locked and
		// touchable.
		Assert.Equal(new[] { "MantoUnlockResult 2 UNLOCK_LEVEL_NOT_ENOUGH" }, posted);
		Assert.True(cell.touchable);
		Assert.Equal("locked", cell.status.selectedPage);
		Assert.Equal(MantoStatus.Locked, DataHandler<MantoDataHandler>.Instance.GetCacheData(2).Status);
	}

	[Fact]
	public void TheHandlerSendsNothingForAShaftNotInTheStateOrLevelTheActionNeeds()
	{
		Start(MantoStatus.Locked);
		MantoDataHandler mantos = DataHandler<MantoDataHandler>.Instance;

		// Shaft 1 is already working, so unlocking it is refused as an illegal id.
		Assert.Equal(ServerErrorCode.ILLEGAL_MANTO_ID, mantos.WebUnlock(1));
		// Shaft 2 is locked, so activating it is refused.
		Assert.Equal(ServerErrorCode.UNLOCK_NOT_FINISH, mantos.WebActivate(2));
		// With only manto 1 left in the unlocked systems, unlocking shaft 2 is refused on level.
		DataHandler<UnlockSystemDataHandler>.Instance.SetSyncData(JsonParse.DeserializeObject<Dictionary<string, object>>("{\"main\": {\"manto\": {\"1\": true}}}"));
		Assert.Equal(ServerErrorCode.UNLOCK_LEVEL_NOT_ENOUGH, mantos.WebUnlock(2));
		Engine.Tick(0.1f);

		Assert.Empty(Server.Instance.Requests);
		// The lock node names the player level it needs and stays on its locked page.
		Assert.Equal("player Lv.3", Tab().GetMantoCellNode(2).lockNode.levelLabel.text);
		Assert.Equal("locked", Tab().GetMantoCellNode(2).lockNode.status.selectedPage);
	}

	[Fact]
	public void AForemansUpgradeShowsOnTheShaftItWorksAndTheComingSoonShaftLetsItBy()
	{
		Start(MantoStatus.Locked);
		// Foreman 7, making 120 an hour, has come to work on shaft 1.
		DataHandler<ForemanDataHandler>.Instance.SetSyncData(TestGame.Json("{\"main\": {\"7\": {\"id\": 7, \"configId\": 3, \"level\": 4, \"mantoId\": 1, \"activeAbilitySkillCountInHour\": 120}}}"));
		MantoCellNode first = Tab().GetMantoCellNode(1);
		// The coming-soon cell at row 3 has no MantoData, and the posted upgrade has to pass it
		// by.
		Assert.Null(((MantoCellNode)Tab().list.GetChildAt(3)).MantoData);
		// Until the upgrade is posted, shaft 1's cell shows no buff title even though the foreman
		// data is already set.
		Assert.Equal(string.Empty, first.oreBuffNode.title);

		// Posts the upgrade with foreman id 7 as UserInfo; afterwards shaft 1's cell shows the
		// foreman's 120 an hour as 120/H.
		NotificationCenter.Default.Post("UpgradeForemanNotification", null, 7);

		Assert.Equal("120/H", first.oreBuffNode.title);
		Assert.True(first.oreBuffNode.visible);
	}

	/// <summary>
	/// The item card's pick list over the shafts in a list that high, its rows 200 high one under
	/// the other.
	/// </summary>
	static UsingCardNode PickList(float height)
	{
		// Item 1, with one held, is the card whose target shafts the list offers.
		DataHandler<ItemDataHandler>.Instance.SetSyncData(TestGame.Json("{\"main\": {\"1\": {\"id\": 1, \"count\": 1}}}"));
		UIPackage.AddPackage("UsingCardUI");
		UsingCardNode node = UsingCardNode.CreateInstance();
		GRoot.inst.AddChild(node);
		node.ItemData = DataHandler<ItemDataHandler>.Instance.GetCacheData(1);
		// One row per shaft is built, then the rows are placed by hand 200 apart. With a height of
		// 1200 every row is in view, and with 400 the list has to scroll.
		node.ReloadList();
		for (int i = 0; i < node.list.numChildren; i++)
		{
			node.list.GetChildAt(i).SetXY(0, i * 200);
			node.list.GetChildAt(i).height = 200;
		}
		node.list.height = height;
		return node;
	}

	/// <summary>
	/// Number of confirm windows open on the root.
	/// </summary>
	static int Confirms()
	{
		return GRoot.inst.GetChildren().OfType<AlertConfirmWindow>().Count();
	}

	[Fact]
	public void APickedShaftThatCannotBeCentredIsAskedAtOnceAndALaterScrollAsksNothing()
	{
		Start(MantoStatus.Locked);
		// The whole list shows: the working shaft's row cannot be scrolled to the centre.
		UsingCardNode node = PickList(1200);

		// Row 2 is the working shaft; since its row cannot be centred, the confirm opens at once
		// instead of after a scroll.
		node.list.GetChildAt(2).onClick.Call();
		Engine.Tick(0.1f);
		Assert.True(node.touchable);
		Assert.Equal(1, Confirms());
		((AlertConfirmNode)GRoot.inst.GetChildren().OfType<AlertConfirmWindow>().Single().MainNode).cancelButton.onClick.Call();
		Engine.Tick(0.5f);
		Assert.Equal(0, Confirms());

		// The player scrolls the list by hand.
		node.list.height = 400;
		// With the list 400 high, an animated scroll of 100 stands for the player moving it. Once
		// it settles no confirm has opened and the node still takes touches.
		node.list.scrollPane.SetPosY(100, true);
		Engine.Tick(0.5f);
		Assert.Equal(0, Confirms());
		Assert.True(node.touchable);
	}

	[Fact]
	public void APickListRowOfAShaftThatTurnedWorkingTakesATouch()
	{
		Start(MantoStatus.Unlocked);
		UsingCardNode node = PickList(1200);
		// Row 3 is shaft 2, unlocked but not working, and it takes no touch.
		Assert.False(node.list.GetChildAt(3).touchable);

		DataHandler<MantoDataHandler>.Instance.SetCacheData(TestGame.Json("{\"main\": {\"2\": {\"status\": 2}}}"));
		// The list is reloaded so the cached status change reaches the row, which then takes
		// touches.
		node.ReloadList();

		Assert.Equal(MantoStatus.Activate, ((MantoCellNode)node.list.GetChildAt(3)).MantoData.Status);
		Assert.True(node.list.GetChildAt(3).touchable);
	}
}

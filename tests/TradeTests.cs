/*
 * Tests the trade page of the main screen against the test player. Each test calls Start, which
 * edits the player's server tables, boots, clears the boot's requests and opens the trade tab.
 * Only then does it register for the three result notifications, so posted and Requests() hold
 * just what the test's own clicks cause. Both drop the userId parameter and join the other values
 * in order, giving strings such as Order/completeTrade 1,1. Dispose removes the registrations and
 * stops the game, so the next test starts on a new socket manager.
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
using Xunit;

/// <summary>
/// The main screen's trade page: the player's orders with their costs and rewards, completing one
/// through the server, the order chest's progress, the quick speed-up props and crafting a complex.
/// </summary>
public class TradeTests : IDisposable
{
	/// <summary>
	/// Each entry is the notification name, the request's parameters without userId and the
	/// answer's error code, such as CompleteOrderResult 1,1 NO_ERROR.
	/// </summary>
	readonly List<string> posted = new List<string>();

	/// <summary>
	/// Starts the game with the test player (25 copper ore; orders for ores 1 and 2, ore 2 locked;
	/// two speed-up props, the first unlocked; one recipe and an empty fuse slot), its trade tab
	/// unlocked and clicked.
	/// </summary>
	void Start(Action<Server> change = null)
	{
		TestGame.LoadPlayer();
		// An empty entry under the unlock table's main map unlocks the trade tab; it must be set
		// before Boot so that the login answer carries it.
		Server.Instance.PlayerTable("unlockSystem").dictionaryValue("main")["tradeTab"] = new Dictionary<string, object>();
		// The callback runs after the unlock and before Boot, so a test's edits to the player also
		// reach the login.
		if (change != null)
			change(Server.Instance);
		PlayerPrefs.DeleteAll();
		// The shown ore count only climbs step by step: start from no ore held.
		DataHandler<OreDataHandler>.Instance.Ores.Clear();
		ConfigHandler<ObjectDataHandler>.Instance.CleanDataByType("ore");
		TestGame.Boot();
		// Clearing here keeps the boot's login out of the request strings the tests compare.
		Server.Instance.Requests.Clear();
		EducationNode.educationNode.GetChild("tradeTab").onClick.Call();
		// Registered after the boot, so no result from the start is recorded.
		foreach (string name in new[] { "CompleteOrderResult", "SpeedUpPropsUseResult", "AddComplexResult" })
			NotificationCenter.Default.Register(name, this, msg => posted.Add(name + " " + Params(((HTTPRequest)msg.Source).Params) + " " + ((HTTPMessage)msg.UserInfo).ErrorCode));
	}

	public void Dispose()
	{
		// The notification center is shared, so a finished test's handlers would otherwise keep
		// adding to its list.
		NotificationCenter.Default.RemoveRegister(this);
		TestGame.Stop();
	}

	static TradeNode Page()
	{
		return EducationNode.educationNode.tradeNode;
	}

	static OrderCellNode Order(int index)
	{
		return (OrderCellNode)Page().list.GetChildAt(index);
	}

	static string Params(Dictionary<string, object> values)
	{
		// Drops userId and joins the remaining values in the dictionary's order; completeTrade's
		// second value is the batch count, 1 by default and 2 with the all batch.
		return string.Join(",", values.Where(x => x.Key != "userId").Select(x => x.Value));
	}

	static string Requests()
	{
		return string.Join(", ", Server.Instance.Requests.Select(x => x.Module + "/" + x.Action + " " + Params(x.Params)));
	}

	[Fact]
	public void ThePageListsTheOrdersWithTheirCostsAndRewardsThenTheRecipes()
	{
		Start();

		Assert.Equal(Page().list, EducationNode.educationNode.currentList);
		// The two orders come first, then the one recipe at index 2.
		Assert.Equal(3, Page().list.numItems);
		OrderCellNode copper = Order(0), iron = Order(1);
		Assert.Equal("normal", copper.status.selectedPage);
		Assert.Equal("ui://CommonUI/ore1", copper.costNode.icon.url);
		Assert.Equal("10", copper.costNode.countLabel.text);
		Assert.Equal("enough", copper.confirmButton.status.selectedPage);
		Assert.Equal("20", copper.overRewardCount.text);
		Assert.Equal("100", copper.underRewardCount.text);
		Assert.Equal("10", copper.pointLabel.text);
		Assert.Equal("locked", iron.status.selectedPage);
		Assert.Equal("layer 2", iron.levelLabel.text);
		Assert.Equal("lack", iron.confirmButton.status.selectedPage);
		FuseCellNode recipe = (FuseCellNode)Page().list.GetChildAt(2);
		Assert.Equal("normal", recipe.status.selectedPage);
		Assert.Equal("X1", recipe.complexNode.countLabel.text);
		Assert.Equal(2, recipe.itemList.numItems);
		// The chest bar shows the order points held out of 100; completing an order adds its 10
		// points.
		Assert.Equal("30/100", Page().chestProgressNode.orderProgressLabel.text);
		Assert.Equal("NO", Page().chestProgressNode.chestBtn.isRare.selectedPage);
		Assert.Equal("1h 1m", Page().refreshTimeNode.timeLabel.text);
	}

	[Fact]
	public void CompletingAnOrderSendsItAndTheAnswerPaysAndBringsTheNextOrder()
	{
		Start();
		OrderCellNode copper = Order(0);
		// The chest bar's first fill is over.
		Engine.Tick(1f);

		// The page stops taking touches while the request is out and takes them again once its
		// result is handled.
		copper.confirmButton.onClick.Call();
		Assert.False(Page().touchable);
		Engine.Tick(1f);

		Assert.Equal("Order/completeTrade 1,1", Requests());
		Assert.Equal(new[] { "CompleteOrderResult 1,1 NO_ERROR" }, posted);
		// Ore 1 falls from 25 to 15 after paying the order's cost of 10.
		Assert.Equal(15, DataHandler<OreDataHandler>.Instance.GetCacheData(1).count);
		Assert.Equal("2.5K", EducationNode.educationNode.statusNode.gold.count.text);
		// The next order asks for 20, more than the 15 left, so the button turns to lack.
		Assert.Equal("20", copper.costNode.countLabel.text);
		Assert.Equal("lack", copper.confirmButton.status.selectedPage);
		Assert.True(Page().touchable);
		// 30 points plus the order's 10 gives 40/100.
		Assert.Equal("40/100", Page().chestProgressNode.orderProgressLabel.text);
	}

	[Fact]
	public void APlayerShortOfOreGetsTheLackTipAndNoRequest()
	{
		// Leaves 4 copper ore, under the order's cost of 10.
		Start(server => server.PlayerTable("ore").dictionaryValue("main").dictionaryValue("1")["count"] = 4L);
		Assert.Equal("lack", Order(0).confirmButton.status.selectedPage);

		Order(0).confirmButton.onClick.Call();
		Engine.Tick(0.2f);

		Assert.Empty(Server.Instance.Requests);
		Assert.True(Page().touchable);
		Assert.IsType<GetOreTipsWinsow>(PopupManager.Instance.GetTopWindow());
		// The tip names the order's whole cost, 10, rather than the 6 that are short.
		Assert.Equal("Copper Ore x10", ((AlertPopupWindow)PopupManager.Instance.GetTopWindow().MainNode).contentLabel.text);
		// Ore 2 is locked, so the handler returns ORE_NOT_UNLOCK itself and, as the next line
		// checks, sends nothing.
		Assert.Equal(ServerErrorCode.ORE_NOT_UNLOCK, DataHandler<OrderDataHandler>.Instance.WebCompleteTrade(2));
		Assert.Empty(Server.Instance.Requests);
	}

	[Fact]
	public void TheAllBatchAsksAllTheOreHeldInWholeOrdersAndSendsThatCount()
	{
		Start();
		OrderCellNode copper = Order(0);

		// The all batch takes as many whole orders as the ore allows: 25 ore at 10 an order floors
		// to 2, so the cost reads 20, the over reward 2 × 20 = 40 and the select index 2.
		copper.selectedNode.btn3.onClick.Call();

		Assert.Equal("orderAll", copper.selectedNode.btn3.titleLabel.text);
		Assert.Equal("20", copper.costNode.countLabel.text);
		Assert.Equal("40", copper.overRewardCount.text);
		Assert.Equal(2, DataHandler<OrderDataHandler>.Instance.GetSelectIndex(1));
		copper.confirmButton.onClick.Call();
		Assert.Equal("Order/completeTrade 1,2", Requests());
	}

	[Fact]
	public void UsingAQuickSpeedUpPropSendsItAndItsOreOrderShowsTheRate()
	{
		Start();
		GList row = Page().chestProgressNode.propsNode.propsList;
		// Five quick props sit in the chest row; index 1 holds two copper rushes and index 2 is
		// locked.
		Assert.Equal(5, row.numItems);
		FastSpeedUpPropsBtn copperRush = (FastSpeedUpPropsBtn)row.GetChildAt(1), oreRush = (FastSpeedUpPropsBtn)row.GetChildAt(2);
		Assert.Equal("none", copperRush.status.selectedPage);
		Assert.Equal("2", copperRush.countLabel.text);
		Assert.Equal("locked", oreRush.status.selectedPage);

		copperRush.onClick.Call();
		// The button stays untouchable until its use result arrives.
		Assert.False(copperRush.touchable);
		Engine.Tick(0.2f);

		Assert.Equal("SpeedUpProps/use 1", Requests());
		Assert.Equal(new[] { "SpeedUpPropsUseResult 1 NO_ERROR" }, posted);
		Assert.True(copperRush.touchable);
		Assert.Equal("using", copperRush.status.selectedPage);
		Assert.Equal("using", Order(0).propStatus.selectedPage);
		// The order for copper, the prop's ore, shows the rate 2 in red while the prop is in use.
		Assert.Equal("2", Order(0).speedLabel.speedLabel1.text);
		Assert.Equal("red", Order(0).speedLabel.colorStatus.selectedPage);

		// A locked prop opens its window instead of sending, so the single request is still the
		// copper rush.
		oreRush.onClick.Call();
		Assert.IsType<SpeedUpPropsWindow>(PopupManager.Instance.GetTopWindow());
		Assert.Single(Server.Instance.Requests);
	}

	[Fact]
	public void TheMineRushAsksBeforeItIsUsed()
	{
		Start(server =>
		{
			// Unlocks prop 6 and gives the player one, so the mine rush at index 3 can be used.
			server.PlayerTable("unlockSystem").dictionaryValue("main").dictionaryValue("speedupPropsItem")["6"] = true;
			server.PlayerTable("speedUpProps").dictionaryValue("main")["6"] = TestGame.Json("{\"id\": 6, \"count\": 1}");
		});
		FastSpeedUpPropsBtn mineRush = (FastSpeedUpPropsBtn)Page().chestProgressNode.propsNode.propsList.GetChildAt(3);
		Assert.Equal("none", mineRush.status.selectedPage);

		mineRush.onClick.Call();
		// Unlike the copper rush, the click only opens a confirm window; the request goes out on
		// its OK.
		Assert.Empty(Server.Instance.Requests);
		SpeedUpPropsUseWindow ask = Assert.IsType<SpeedUpPropsUseWindow>(PopupManager.Instance.GetTopWindow());
		ask.ConfirmButton.onClick.Call();
		Engine.Tick(0.2f);
		Assert.Equal("SpeedUpProps/use 6", Requests());
	}

	[Fact]
	public void CraftingSendsTheRecipeAndAFullSlotRowOffersTheLockedSlotWhoseOkUnlocksIt()
	{
		Start();
		FuseCellNode recipe = (FuseCellNode)Page().list.GetChildAt(2);

		// Crafting locks the page as completing an order does, and unlocks it on AddComplexResult.
		recipe.fuseBtn.onClick.Call();
		Assert.False(Page().touchable);
		Engine.Tick(0.2f);

		Assert.Equal("FuseSlot/addComplex 1", Requests());
		Assert.Equal(new[] { "AddComplexResult 1 NO_ERROR" }, posted);
		Assert.True(Page().touchable);
		// The recipe went into slot 1, which is now fusing.
		Assert.Equal(FuseSlotStatus.Fusing, DataHandler<FuseSlotDataHandler>.Instance.fuseSlotDatas[1].Status);

		// With slot 1 busy and materials set to 6 and 2, the second craft sends nothing and offers
		// locked slot 2 instead.
		DataHandler<MaterialDataHandler>.Instance.SetCacheData(JsonParse.DeserializeObject<Dictionary<string, object>>("{\"main\": {\"1\": {\"count\": 6}, \"2\": {\"count\": 2}}}"));
		recipe.fuseBtn.onClick.Call();
		Assert.Single(Server.Instance.Requests);
		UnlockedSlotWindow full = Assert.IsType<UnlockedSlotWindow>(PopupManager.Instance.GetTopWindow());
		Assert.Equal(2, full.SlotData.Id);

		// OK sends FuseSlot/unlock 2; after its answer the slot is empty, so the third craft goes
		// out.
		full.ConfirmButton.onClick.Call();
		Engine.Tick(0.2f);
		Assert.Equal(FuseSlotStatus.Empty, full.SlotData.Status);
		recipe.fuseBtn.onClick.Call();
		Assert.Equal("FuseSlot/addComplex 1, FuseSlot/unlock 2, FuseSlot/addComplex 1", Requests());
		// Slot 2 is open now, so unlocking it again is refused with this code.
		Assert.Equal(ServerErrorCode.FUSESlOT_IS_UNLOCK, DataHandler<FuseSlotDataHandler>.Instance.WebUnlock(2));
	}
}

/*
 * Drives the character-pack shop, the store-bought VIP boost, the event packs and the ad rewards
 * through their nodes: each test opens a window through PopupManager, ticks the engine, reads
 * labels and controller pages, clicks buttons and then checks the requests the test server
 * recorded and the data handlers' caches. Popup<T> reads the topmost window of a type from the UI
 * root, and Requests turns each recorded request after the first into a short "Module/action"
 * string. The constructor loads the player, clears the shared AdsManager result handler and boots
 * the game; Dispose switches store payment off, empties VIP data and stops the game, because these
 * settings outlive a test. Tests that need held packs, VIP or resources seed the handler before
 * opening the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BoostUI;
using ButtonUI;
using CommonUI;
using CowboyPackUI;
using EducationUI;
using FairyGUI;
using FreeRewardsUI;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>
/// The character-pack shop, the VIP boost bought through the store and the free ad rewards, driven
/// as the player would with the test player's 2500 gold and 40 dollars.
/// </summary>
public class ShopTests : IDisposable
{
	public ShopTests()
	{
		TestGame.LoadPlayer();
		// The arena's chest keeps its ad handler on the one AdsManager after its test.
		SingletonData<AdsManager>.Instance.OnPlayAdResult = null;
		TestGame.Boot();
	}

	public void Dispose()
	{
		Billing.Store.SetPaysForTest(false);
		DataHandler<VipDataHandler>.Instance.SetSyncData(new Dictionary<string, object>());
		TestGame.Stop();
	}

	/// <summary>
	/// Takes the last matching child of the root, the one shown most recently; null when no window
	/// of that type is open.
	/// </summary>
	static T Popup<T>() where T : GObject
	{
		return GRoot.inst.GetChildren().OfType<T>().LastOrDefault();
	}

	static List<string> Requests()
	{
		// Skips the first recorded request and appends the pack id when present, so a buy of pack
		// 2 reads "CowboyPackage/buy 2".
		return Server.Instance.Requests.Skip(1).Select(r => r.Module + "/" + r.Action + (r.Params.ContainsKey("cowboyPackageId") ? " " + r.Params["cowboyPackageId"] : "")).ToList();
	}

	static CowboyWindowNode OpenPackWindow()
	{
		PopupManager.Instance.ShowWindow(new CowboyPackageWindow());
		// The tick lets the window build its content before the node is read; the cast fails if
		// the window isn't open.
		Engine.Tick(0.1f);
		return (CowboyWindowNode)Popup<CowboyPackageWindow>().MainNode;
	}

	[Fact]
	public void PackWindowShowsThePacksAndTheBalances()
	{
		CowboyWindowNode node = OpenPackWindow();

		// 2500 gold is shown as "2.5K" and 40 dollars as "40".
		Assert.Equal("2.5K", ((EducationUI.ResourceNode)node.goldNode).count.text);
		Assert.Equal("40", ((EducationUI.ResourceNode)node.dollarNode).count.text);
		var junior = (CowboyJuniorPackageNode)node.cowboyPackageListNode.GetChildAt(0);
		var senior = (CowboySeniorPackageNode)node.cowboyPackageListNode.GetChildAt(1);
		Assert.Equal("buy", junior.status.selectedPage);
		// "X0" is the count of held junior packs; 30 is its dollar price, shown uncoloured since
		// 40 covers it.
		Assert.Equal("X0", junior.countLabel.text);
		Assert.Equal("30", junior.resourceCountLabel.text);
		// 80 dollars are more than the player holds: the price is red.
		Assert.Equal("buy", senior.status.selectedPage);
		// The red markup wraps the price because 80 exceeds the 40 held.
		Assert.Equal("[color=#FF0000]80[/color]", senior.resourceCountLabel.text);
	}

	[Fact]
	public void PackWindowsCloseButtonClosesAndDisposesIt()
	{
		CowboyWindowNode node = OpenPackWindow();
		var window = Popup<CowboyPackageWindow>();

		GRoot.inst.Touch(node.closeButton);
		Assert.Null(Popup<CowboyPackageWindow>());
		Assert.True(window.isDisposed);
	}

	[Fact]
	public void BuyingAPackWithEnoughDollarsSendsTheBuyAndItsAnswerOpensThePack()
	{
		CowboyWindowNode node = OpenPackWindow();
		var junior = (CowboyJuniorPackageNode)node.cowboyPackageListNode.GetChildAt(0);

		junior.onClick.Call();
		Engine.Tick(0.1f);
		var confirm = Popup<BuyPackageConfirmWindow>();
		// The click only shows the confirm window; nothing reaches the server until its confirm
		// button is pressed.
		Assert.Empty(Requests());
		((AlertPopupWindow)confirm.MainNode).confirmButton.onClick.Call();
		Engine.Tick(0.5f);

		// The buy's answer grants the pack and takes the dollars; the window then opens it.
		Assert.Equal(new[] { "CowboyPackage/buy 2", "CowboyPackage/use 2" }, Requests());
		Assert.Equal("Rattler", Popup<OpenPackageWindow>().MainNode.GetChild("cowboyNameLabel").text);
		// 40 dollars less the 30 price leaves "10"; after the use the held count is 0, so the
		// junior node goes back to "buy".
		Assert.Equal("10", ((EducationUI.ResourceNode)node.dollarNode).count.text);
		Assert.Equal(0, DataHandler<CowboyPackageDataHandler>.Instance.GetCacheData(2).Count);
		Assert.Equal("buy", junior.status.selectedPage);
	}

	[Fact]
	public void APackHeldIsOpenedAndTooFewDollarsShowTheCostAlertAndSendNothing()
	{
		// Seeding one held pack 2 before opening puts the junior node on its "open" page with
		// "X1".
		DataHandler<CowboyPackageDataHandler>.Instance.SetCacheData(new Dictionary<string, object> { { "main", new Dictionary<string, object> { { "2", new Dictionary<string, object> { { "id", 2 }, { "count", 1 } } } } } });
		CowboyWindowNode node = OpenPackWindow();
		var junior = (CowboyJuniorPackageNode)node.cowboyPackageListNode.GetChildAt(0);
		var senior = (CowboySeniorPackageNode)node.cowboyPackageListNode.GetChildAt(1);
		Assert.Equal("open", junior.status.selectedPage);
		Assert.Equal("X1", junior.countLabel.text);

		senior.onClick.Call();
		Engine.Tick(0.5f);
		Assert.Empty(Requests());
		var alert = (AlertPopupWindow)Popup<SimpleAlertWindow>().MainNode;
		// The senior pack costs 80 and 40 are held, so the alert asks for "Dollar x40"; its OK
		// sends nothing and opens no buy confirmation.
		Assert.Contains("Dollar x40", alert.contentLabel.text);
		alert.confirmButton.onClick.Call();
		Engine.Tick(0.5f);
		Assert.Empty(Requests());
		Assert.Null(Popup<BuyPackageConfirmWindow>());

		junior.onClick.Call();
		Engine.Tick(0.5f);
		Assert.NotNull(Popup<OpenPackageWindow>());
		// A held pack is opened with a use request alone, with no buy, and the node returns to
		// "buy" once none are left.
		Assert.Equal(new[] { "CowboyPackage/use 2" }, Requests());
		Assert.Equal("buy", junior.status.selectedPage);
	}

	[Fact]
	public void TheBoostBoughtThroughTheStoreIsRefusedUnpaidAndGrantsNothing()
	{
		PopupManager.Instance.ShowWindow(new BoostNodeWindow());
		Engine.Tick(0.1f);
		var node = (BoostNode)Popup<BoostNodeWindow>().MainNode;
		Assert.Equal("$ 4.99", node.buyBtn.title);

		// Store payment is off unless a test turns it on, so the purchase is refused: no server
		// request and the VIP flag of entry 1 stays false.
		node.buyBtn.onClick.Call();
		Engine.Tick(0.5f);

		Assert.Empty(Requests());
		Assert.False(DataHandler<VipDataHandler>.Instance.GetCacheData(1).isVip);
	}

	[Fact]
	public void APaidPurchaseSendsItsReceiptAndTheAnswerGrantsTheBoost()
	{
		// With payment on, the store result goes to the server as Shop/purchase with the product
		// id and a receipt starting "vip1:", and the answer sets isVip.
		Billing.Store.SetPaysForTest(true);
		PopupManager.Instance.ShowWindow(new BoostNodeWindow());
		Engine.Tick(0.1f);

		((BoostNode)Popup<BoostNodeWindow>().MainNode).buyBtn.onClick.Call();
		Engine.Tick(0.5f);

		ServerRequest purchase = Server.Instance.Requests.Last();
		Assert.Equal("Shop/purchase", purchase.Module + "/" + purchase.Action);
		Assert.Equal("vip1", purchase.Params["productIdentifier"]);
		Assert.StartsWith("vip1:", (string)purchase.Params["receipt"]);
		Assert.True(DataHandler<VipDataHandler>.Instance.GetCacheData(1).isVip);
	}

	[Fact]
	public void TheAdRewardWindowGrantsItsRewardAfterTheVideo()
	{
		PopupManager.Instance.ShowWindow(new FreeRewardsWindow());
		Engine.Tick(0.1f);
		var node = (FreeRewardsNode)Popup<FreeRewardsWindow>().MainNode;
		Assert.Equal("getable", node.status.selectedPage);
		// The window opens on "getable" with a small prize of 500.
		Assert.Equal("x500", node.littlePrizeCount.text);

		node.adBtn.onClick.Call();
		Engine.Tick(0.5f);

		Assert.Equal(new[] { "AdModule/getTradeAdRewards" }, Requests());
		// 2500 gold plus the 500 reward shows as "3K"; the tip counts one of three ads, the next
		// small prize is 20 and the node is touchable again.
		Assert.Equal("3K", EducationNode.educationNode.statusNode.gold.count.text);
		Assert.Equal("Watch 3 ads, win big prizes!(1/3)", node.bigTipsLabel.text);
		Assert.Equal("x20", node.littlePrizeCount.text);
		Assert.True(node.touchable);
	}

	[Fact]
	public void ARefusedAdRewardLeavesTheWindowTouchable()
	{
		// Queues a refusal for the reward request; the request is still sent once and the window
		// must stay touchable afterwards.
		Server.Instance.AnswerError("AdModule", "getTradeAdRewards", (int)ServerErrorCode.OBJECT_NOT_ENOUGH);
		PopupManager.Instance.ShowWindow(new FreeRewardsWindow());
		Engine.Tick(0.1f);
		var node = (FreeRewardsNode)Popup<FreeRewardsWindow>().MainNode;

		node.adBtn.onClick.Call();
		Engine.Tick(0.5f);

		Assert.Equal(new[] { "AdModule/getTradeAdRewards" }, Requests());
		Assert.True(node.touchable);
	}

	static OpenPackageAdNode OpenHeldPack()
	{
		// Seeds one held pack 2, clicks the junior node and ticks, which sends the use and shows
		// both the opened pack (Rattler, LV.1) and the upgrade offer, whose node is returned.
		DataHandler<CowboyPackageDataHandler>.Instance.SetCacheData(TestGame.Json("{\"main\": {\"2\": {\"id\": 2, \"count\": 1}}}"));
		OpenPackWindow().cowboyPackageListNode.GetChildAt(0).onClick.Call();
		Engine.Tick(0.5f);
		GComponent pack = Popup<OpenPackageWindow>().MainNode;
		Assert.Equal("Rattler", pack.GetChild("cowboyNameLabel").text);
		Assert.Equal("LV.1", pack.GetChild("levelLabel").text);
		return (OpenPackageAdNode)Popup<OpenPackageAdWindow>().MainNode;
	}

	[Fact]
	public void OpeningAPackShowsTheDrawnCowboyAndItsAdUpgradeAsksTheServerAfterTheVideo()
	{
		OpenPackageAdNode offer = OpenHeldPack();
		// The upgrade costs 60 dollars while 40 are held, so the cost button shows "lack".
		Assert.Equal("60", ((OrangeButton17)offer.costBtn).countLabel.text);
		Assert.Equal("lack", ((OrangeButton17)offer.costBtn).status.selectedPage);

		offer.adButton.onClick.Call();
		Engine.Tick(0.5f);

		ServerRequest upgrade = Server.Instance.Requests.Last();
		Assert.Equal("AdModule/upgradeCowboyAd", upgrade.Module + "/" + upgrade.Action);
		Assert.Equal(9L, upgrade.Params["foremanId"]);
		Assert.Equal("ad", upgrade.Params["type"]);
		// The weightId may be either 1 or 2; only foremanId 9 and type "ad" are fixed.
		Assert.Contains(upgrade.Params["weightId"], new object[] { 1L, 2L });
		// The answer closes the offer and the pack shows the upgraded cowboy.
		Assert.Null(Popup<OpenPackageAdWindow>());
		Assert.Equal(2, ((StarGradeNode)Popup<OpenPackageWindow>().MainNode.GetChild("starNode")).list.numItems);
	}

	[Fact]
	public void AVipSkipsTheVideoACostShortShowsTheLackAndTurningTheOfferDownKeepsTheCowboy()
	{
		OpenPackageAdNode offer = OpenHeldPack();
		offer.costBtn.onClick.Call();
		Engine.Tick(0.5f);
		// 60 needed with 40 held gives "Dollar x20", and no upgrade request is sent.
		Assert.Contains("Dollar x20", ((AlertPopupWindow)Popup<SimpleAlertWindow>().MainNode).contentLabel.text);
		Assert.Equal("CowboyPackage/use 2", Requests().Last());

		offer.frame.GetChild("closeButton").onClick.Call();
		Engine.Tick(0.5f);
		Assert.Equal("CowboyPackage/use 2", Requests().Last());
		Assert.Equal(1, ((StarGradeNode)Popup<OpenPackageWindow>().MainNode.GetChild("starNode")).list.numItems);
		// Closing the offer sends nothing, keeps the cowboy at one star and stores a non-zero
		// reject time.
		Assert.NotEqual(0, PlayerPrefs.GetInt("UpgradeCowboyAdRejectTime1"));

		DataHandler<VipDataHandler>.Instance.SetSyncData(TestGame.Json("{\"main\": {\"1\": {\"id\": 1, \"isVip\": true}}}"));
		// Closes the opened pack before the next OpenHeldPack, so Popup finds the new windows.
		Popup<OpenPackageWindow>().CloseBtnEvent();
		offer = OpenHeldPack();
		// With VIP set the ad button is on its "vip" page, and its click sends the upgrade and
		// closes the offer.
		Assert.Equal("vip", ((OpenPackgeAdButton)offer.adButton).playerStatus.selectedPage);
		offer.adButton.onClick.Call();
		Engine.Tick(0.5f);
		Assert.Equal("AdModule/upgradeCowboyAd", Requests().Last());
		Assert.Null(Popup<OpenPackageAdWindow>());
	}

	[Fact]
	public void ClosingTheOfferAsAVipOrAfterARefusedUpgradeTurnsItDown()
	{
		DataHandler<VipDataHandler>.Instance.SetSyncData(TestGame.Json("{\"main\": {\"1\": {\"id\": 1, \"isVip\": true}}}"));
		PlayerPrefs.DeleteKey("UpgradeCowboyAdRejectTime1");
		OpenPackageAdNode offer = OpenHeldPack();
		offer.frame.GetChild("closeButton").onClick.Call();
		Engine.Tick(0.5f);
		Assert.Null(Popup<OpenPackageAdWindow>());
		// As a VIP, closing the offer still records the reject time; the key is deleted first so a
		// value from another test can't satisfy the assert.
		Assert.NotEqual(0, PlayerPrefs.GetInt("UpgradeCowboyAdRejectTime1"));

		DataHandler<VipDataHandler>.Instance.SetSyncData(new Dictionary<string, object>());
		// 100 dollars cover the 60 cost, so the cost button sends the upgrade, which the queued -1
		// answer refuses.
		DataHandler<ResourceDataHandler>.Instance.SetCacheData(TestGame.Json("{\"main\": {\"2\": {\"id\": 2, \"count\": 100}}}"));
		PlayerPrefs.DeleteKey("UpgradeCowboyAdRejectTime1");
		Server.Instance.AnswerError("AdModule", "upgradeCowboyAd", -1);
		Popup<OpenPackageWindow>().CloseBtnEvent();
		offer = OpenHeldPack();
		offer.costBtn.onClick.Call();
		Engine.Tick(0.5f);
		Assert.Equal("AdModule/upgradeCowboyAd", Requests().Last());
		offer.frame.GetChild("closeButton").onClick.Call();
		Engine.Tick(0.5f);
		// Closing the offer after that refusal records the reject time too.
		Assert.NotEqual(0, PlayerPrefs.GetInt("UpgradeCowboyAdRejectTime1"));
	}

	static List<string> OpenEventPacks()
	{
		EducationNode.educationNode.GetChild("eventPackBtn").onClick.Call();
		Engine.Tick(0.1f);
		// Each listed pack becomes "name buttonText", for example "STARTER PACK $ 0.99".
		return ((GComponent)Popup<EventPackWindow>().MainNode.GetChild("list")).GetChildren().Cast<GComponent>()
			.Select(x => x.GetChild("nameLabel").text + " " + x.GetChild("buyButton").text).ToList();
	}

	[Fact]
	public void TheMainScreensEventPackButtonOpensThePacksOnOfferWhoseBuyEndsUnpaid()
	{
		var button = (EventPackBtn)EducationNode.educationNode.GetChild("eventPackBtn");
		Assert.True(button.timeLabel.visible);
		Assert.Equal(new[] { "STARTER PACK $ 0.99", "THANKSGIVING COWBOY PACK $ 9.99" }, OpenEventPacks());

		var thanksgiving = (GComponent)((GComponent)Popup<EventPackWindow>().MainNode.GetChild("list")).GetChildAt(1);
		thanksgiving.GetChild("buyButton").onClick.Call();
		Engine.Tick(0.5f);
		// With payment off the buy sends nothing; with it on the purchase carries the pack's
		// product id and the window closes.
		Assert.Empty(Requests());
		Billing.Store.SetPaysForTest(true);
		thanksgiving.GetChild("buyButton").onClick.Call();
		Engine.Tick(0.5f);
		Assert.Equal("thanksgivingCowboyPack", Server.Instance.Requests.Last().Params["productIdentifier"]);
		Assert.Null(Popup<EventPackWindow>());

		// A pack bought up to its limit is no longer offered.
		DataHandler<GiftPackDataHandler>.Instance.SetSyncData(TestGame.Json("{\"main\": {\"13101\": {\"buyCount\": 1}}}"));
		// After buyCount 1 is synced for pack 13101, only the Thanksgiving pack is listed; the
		// data is emptied afterwards.
		Assert.Equal(new[] { "THANKSGIVING COWBOY PACK $ 9.99" }, OpenEventPacks());
		DataHandler<GiftPackDataHandler>.Instance.SetSyncData(new Dictionary<string, object>());
	}
}

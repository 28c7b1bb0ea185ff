/*
 * Tests the weapon page and its prop shop against the test player. The constructor resets the prop
 * and battle-prepare tables from the player and boots with no battle mode. It then clears the
 * boot's requests, sets the mode to pvp and clicks the weapon tab, so every test starts on the
 * weapon list with prop 2 carried in pvp. The helpers read the page's list and carried slots, set
 * gold, and read or close the top alert. Requests() renders each request as key=value pairs
 * without userId. Dispose removes the result registrations and stops the game.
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
/// The main screen's weapon page: the battle shop's weapons and armors at the level band's price
/// and buying one, the prop shop, and the props chosen for battle with their carried slots.
/// </summary>
public class WeaponTests : IDisposable
{
	/// <summary>
	/// Each entry is a result notification's name and its answer's error code, such as
	/// BuyWeaponResult NO_ERROR.
	/// </summary>
	readonly List<string> posted = new List<string>();

	/// <summary>
	/// Starts the game with the test player (level 3, 2500 gold; props 1 and 3 of one kind, 2 and 4
	/// of two others; the arena's mode carries prop 2), its weapon tab unlocked and clicked once the
	/// arena has set its mode.
	/// </summary>
	public WeaponTests()
	{
		TestGame.LoadPlayer();
		// An empty entry unlocks the weapon tab in the login answer, so it must be set before
		// Boot.
		Server.Instance.PlayerTable("unlockSystem").dictionaryValue("main")["weaponTab"] = new Dictionary<string, object>();
		PlayerPrefs.DeleteAll();
		// The login merges into the tables held, so other tests' props and carried sets are dropped first.
		DataHandler<PropDataHandler>.Instance.SetSyncData(Server.Instance.PlayerTable("prop"));
		DataHandler<BattlePrepareDataHandler>.Instance.SetSyncData(Server.Instance.PlayerTable("battlePrepare"));
		// Before the arena opens there is no mode; it sets one once the main screen is up.
		DataHandler<BattlePrepareDataHandler>.Instance.BattleModeType = null;
		TestGame.Boot();
		// Drops the boot's login so Requests() shows only the tests' own sends.
		Server.Instance.Requests.Clear();
		// Set before the tab click, so the page shows pvp's carried props.
		DataHandler<BattlePrepareDataHandler>.Instance.BattleModeType = "pvp";
		EducationNode.educationNode.GetChild("weaponTab").onClick.Call();
		// Registered after the boot, so only the tests' own buys are recorded.
		foreach (string name in new[] { "BuyWeaponResult", "BuyPropResult" })
			NotificationCenter.Default.Register(name, this, msg => posted.Add(name + " " + ((HTTPMessage)msg.UserInfo).ErrorCode));
	}

	public void Dispose()
	{
		// The notification center is shared, so a finished test's handlers would otherwise keep
		// adding to its list.
		NotificationCenter.Default.RemoveRegister(this);
		TestGame.Stop();
	}

	static WeaponNode Page()
	{
		return EducationNode.educationNode.weaponNode;
	}

	static T Cell<T>(int index) where T : GObject
	{
		return (T)Page().list.GetChildAt(index);
	}

	static PlayPropCellNode Slot(int index)
	{
		// Carried slot cells come from the carried-props node by index, not from the page list.
		return Page().playPropsNode.GetCellNodeAtIndex(index);
	}

	static string Requests()
	{
		// Unlike the trade tests, keys are kept, giving strings such as Prop/buyProp
		// propId=1,count=1.
		return string.Join(", ", Server.Instance.Requests.Select(x => x.Module + "/" + x.Action + " " + string.Join(",", x.Params.Where(p => p.Key != "userId").Select(p => p.Key + "=" + p.Value))));
	}

	static void Gold(int count)
	{
		// Replaces the whole resource table: resource 1, the gold, gets the given count, and
		// resource 2 keeps the 40 the player starts with.
		DataHandler<ResourceDataHandler>.Instance.SetSyncData(JsonParse.DeserializeObject<Dictionary<string, object>>("{\"main\": {\"1\": {\"id\": 1, \"count\": " + count + "}, \"2\": {\"id\": 2, \"count\": 40}}}"));
	}

	static string TopAlert()
	{
		return ((AlertPopupWindow)PopupManager.Instance.GetTopWindow().MainNode).contentLabel.text;
	}

	/// <summary>
	/// Closes through the alert's close button rather than a confirm.
	/// </summary>
	static void CloseAlert()
	{
		((AlertPopupWindow)PopupManager.Instance.GetTopWindow().MainNode).closeButton.onClick.Call();
		Engine.Tick(0.5f);
	}

	static void OpenPropShop()
	{
		EducationNode.educationNode.groundNode.weaponGroundNode.propsShopButton.onClick.Call();
	}

	[Fact]
	public void TheWeaponPageListsTheShopsWeaponsThenItsArmorsAtTheBandsPrice()
	{
		WeaponBar bar = EducationNode.educationNode.subTopBar.weaponBar;
		Assert.True(EducationNode.educationNode.groundNode.visible);
		Assert.Equal("weapon", bar.status.selectedPage);
		// The shop holds one weapon, so the list has exactly one cell.
		WeaponCellNode cell = Assert.IsType<WeaponCellNode>(Assert.Single(Page().list.GetChildren()));
		Assert.Equal("Pickaxe", cell.nameLabel.text);
		Assert.Equal("100", cell.buyButton.text);
		Assert.Equal("enough", cell.buyButton.resourceEnough.selectedPage);
		// The damage node's status page names the attribute and its label shows the value: Damage
		// 12 for the pickaxe.
		Assert.Equal("12", ((AttributeNode)cell.damageNode).valueLabel.text);
		Assert.Equal("Damage", ((AttributeNode)cell.damageNode).status.selectedPage);
		Assert.False(Page().playPropsNode.visible);

		// The armor tab reuses the same list and cell type; the attribute switches to Health 30
		// and the price to 80.
		bar.weaponTab.armorTap.onClick.Call();

		cell = Assert.IsType<WeaponCellNode>(Assert.Single(Page().list.GetChildren()));
		Assert.Equal("armor", bar.weaponTab.skillType.selectedPage);
		Assert.Equal("Helmet", cell.nameLabel.text);
		Assert.Equal("80", cell.buyButton.text);
		Assert.Equal("Health", ((AttributeNode)cell.damageNode).status.selectedPage);
		Assert.Equal("30", ((AttributeNode)cell.damageNode).valueLabel.text);

		// Off the weapon page its bar and ground are gone.
		EducationNode.educationNode.GetChild("mantoTab").onClick.Call();
		Assert.False(EducationNode.educationNode.subTopBar.visible);
	}

	[Fact]
	public void BuyingAWeaponSendsItAndItsResultGivesTheCellBackAShortPlayerGetsTheLackAlert()
	{
		// 60 gold against the pickaxe's 100: the button reads notEnough, and the alert asks for
		// the 40 missing.
		Gold(60);
		WeaponCellNode cell = Cell<WeaponCellNode>(0);
		Assert.Equal("notEnough", cell.buyButton.resourceEnough.selectedPage);

		cell.buyButton.onClick.Call();
		Engine.Tick(0.1f);

		// When gold is short, nothing is sent and the cell stays touchable.
		Assert.Empty(Server.Instance.Requests);
		Assert.True(cell.touchable);
		Assert.EndsWith("Gold x40", TopAlert());
		CloseAlert();

		Gold(2500);
		Assert.Equal("enough", cell.buyButton.resourceEnough.selectedPage);
		cell.buyButton.onClick.Call();
		// The cell is locked while the buy request is out and freed by its result.
		Assert.False(cell.touchable);
		Engine.Tick(0.1f);

		Assert.Equal("Weapon/buyWeapon weaponId=1", Requests());
		Assert.Equal(new[] { "BuyWeaponResult NO_ERROR" }, posted);
		Assert.True(cell.touchable);
		// The pickaxe's 100 comes off 2500, leaving 2400.
		Assert.Equal(2400, DataHandler<ResourceDataHandler>.Instance.GetCacheData(1).Count);
	}

	[Fact]
	public void ThePropShopSellsAtThePropPriceAndABoughtPropIsListedAndCarriedWhereThereIsRoom()
	{
		OpenPropShop();

		Assert.Equal("prop", EducationNode.educationNode.subTopBar.weaponBar.status.selectedPage);
		// The four held props come first, each as a PropsCellNode, then the shop's one
		// PropCellNode at index 4.
		Assert.Equal(new[] { "PropsCellNode", "PropsCellNode", "PropsCellNode", "PropsCellNode", "PropCellNode" },
			Page().list.GetChildren().Select(x => x.GetType().Name));
		PropCellNode shop = Cell<PropCellNode>(4);
		Assert.Equal("Speed Boots", shop.nameLabel.text);
		Assert.Equal("50", shop.buyButton.text);

		shop.buyButton.onClick.Call();
		Engine.Tick(0.1f);

		Assert.Equal("Prop/buyProp propId=1,count=1", Requests());
		Assert.Equal(new[] { "BuyPropResult NO_ERROR" }, posted);
		// The bought prop adds a fifth held cell.
		Assert.Equal(5, Page().list.GetChildren().OfType<PropsCellNode>().Count());
		// The mode carried prop 2; it takes prop 1 and prop 4, one of each kind, and is full.
		Assert.Equal(new List<int> { 2, 1, 4 }, DataHandler<BattlePrepareDataHandler>.Instance.GetCurrentPropInstanceIds("pvp"));
		Assert.Equal("Rebound", Slot(2).text);
	}

	[Fact]
	public void ChoosingAPropTakesItIntoTheCarriedSlotsOneOfAKindAndLeavingItClearsTheSlot()
	{
		OpenPropShop();
		Assert.True(Page().playPropsNode.visible);
		// Only slot 0 is filled, with prop 2 from the pvp mode; the other two slots are empty.
		Assert.Equal(new[] { "normal", "none", "none" }, Enumerable.Range(0, 3).Select(i => Slot(i).status.selectedPage));
		Assert.Equal("Ice Wall", Slot(0).text);
		PropsCellNode cell = Cell<PropsCellNode>(0);
		Assert.Equal("select", cell.selectButton.status.selectedPage);
		Assert.Equal("X2", cell.iconNode.iconNode.number.text);

		// Selecting is local: it fills the next free slot, here slot 1 with prop 1, and flips the
		// cell to cancel.
		cell.selectButton.onClick.Call();

		Assert.Equal("normal", Slot(1).status.selectedPage);
		Assert.Equal("Speed Boots", Slot(1).text);
		cell = Cell<PropsCellNode>(0);
		Assert.Equal("cancel", cell.selectButton.status.selectedPage);
		Assert.Equal("selected", cell.iconNode.status.selectedPage);

		// Prop 3 is of prop 1's kind.
		Cell<PropsCellNode>(2).selectButton.onClick.Call();
		Assert.Equal("只能带一种道具", TopAlert());
		// The one-of-a-kind refusal leaves prop 3 out of the pvp set.
		Assert.False(DataHandler<BattlePrepareDataHandler>.Instance.CheckContainsProp(3, "pvp"));
		CloseAlert();

		// Choosing a carried prop again removes it and frees its slot; no request is sent at any
		// point.
		Cell<PropsCellNode>(0).selectButton.onClick.Call();
		Assert.Equal("none", Slot(1).status.selectedPage);
		Assert.Equal("select", Cell<PropsCellNode>(0).selectButton.status.selectedPage);
		Assert.Empty(Server.Instance.Requests);
	}

	[Fact]
	public void AFullPropSetRefusesWithItsAlertAndASlotsAddOffersTheShop()
	{
		OpenPropShop();
		Cell<PropsCellNode>(0).selectButton.onClick.Call();
		// Props 1 and 4 join prop 2 and fill all three slots.
		Cell<PropsCellNode>(3).selectButton.onClick.Call();
		Assert.Equal("Rebound", Slot(2).text);

		Cell<PropsCellNode>(2).selectButton.onClick.Call();

		// Prop 3 also shares prop 1's kind, yet the test expects the full-set text, not the
		// one-of-a-kind text.
		Assert.Equal("只能带固定数量道具", TopAlert());
		Assert.Equal(3, DataHandler<BattlePrepareDataHandler>.Instance.GetCurrentPropInstanceIds("pvp").Count);
		CloseAlert();

		// Switches back to the weapon shop before the slot's add button offers the prop shop.
		EducationNode.educationNode.GotoWeaponShopWeaponEvent();
		Slot(0).addBtn.onClick.Call();
		BuyPopupNode buy = (BuyPopupNode)PopupManager.Instance.GetTopWindow().MainNode;
		Assert.Equal("propsshort", buy.contentLabel.text);
		// The popup's buy button opens the prop tab, with the shop entry again at index 4.
		buy.buyProps.onClick.Call();

		Assert.Equal("prop", EducationNode.educationNode.subTopBar.weaponBar.status.selectedPage);
		Assert.Equal(WeaponNodeTab.Prop, Page().Tab);
		Assert.IsType<PropCellNode>(Page().list.GetChildAt(4));
	}
}

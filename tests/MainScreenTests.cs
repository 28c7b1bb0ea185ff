/*
 * Checks the main screen's tabs, side entry list, shaft alert mark and FAQ button against the
 * player table held by the test server. Start writes into that table the unlocked systems, the
 * status of shaft 2 and the count of cowboy pack 2. It then boots the game and subscribes to the
 * tab change and bag click notifications, so each test picks its own login state. Windows and
 * Entries read back what the screen shows: the windows on the root, and the side panel's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;
using GameServer;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The main screen as a player uses it: the tabs and their locked notices, the side entries with
/// their red points and the ones newly unlocked, the shaft alert mark and the top bar's FAQ button.
/// </summary>
public class MainScreenTests : IDisposable
{
	/// <summary>
	/// Holds each notification's UserInfo, or its name when UserInfo is null; a tab change gives
	/// its page name, for example trade, and a bag click only its name.
	/// </summary>
	readonly List<object> posted = new List<object>();

	/// <summary>
	/// Starts the game with the test player (no tab or entry unlocked, no cowboy pack), the systems
	/// given unlocked, shaft 2 in that status and that many of cowboy pack 2.
	/// </summary>
	EducationNode Start(MantoStatus shaftTwo, int packs, params string[] unlocked)
	{
		LoadPlayer();
		foreach (string system in unlocked)
			Server.Instance.PlayerTable("unlockSystem").dictionaryValue("main")[system] = new Dictionary<string, object>();
		Server.Instance.PlayerTable("manto").dictionaryValue("main").dictionaryValue("2")["status"] = (long)shaftTwo;
		Server.Instance.PlayerTable("cowboyPackage").dictionaryValue("main").dictionaryValue("2")["count"] = (long)packs;
		// The login merges into the table held: other tests' unlocked systems are dropped first.
		DataHandler<UnlockSystemDataHandler>.Instance.SetSyncData(Server.Instance.PlayerTable("unlockSystem"));
		// The subscriptions are made after the boot, so notifications posted during login never
		// reach posted.
		Boot();
		foreach (string name in new[] { EducationNode.EducationTabChangeNotification, "BagClickNotification" })
			NotificationCenter.Default.Register(name, this, msg => posted.Add(msg.UserInfo ?? msg.Name));
		return EducationNode.educationNode;
	}

	public void Dispose()
	{
		NotificationCenter.Default.RemoveRegister(this);
		Stop();
	}

	static string[] Windows()
	{
		// Type names of the windows on the root in child order, so a test sees which windows
		// opened and in what sequence.
		return GRoot.inst.GetChildren().OfType<Window>().Select(x => x.GetType().Name).ToArray();
	}

	static GList Entries(EducationNode main)
	{
		return main.entryComboxBox.entryListNode.list;
	}

	[Fact]
	public void ATabShowsItsPageAndALockedTabShowsItsNoticeInstead()
	{
		EducationNode main = Start(MantoStatus.Locked, 0);

		// Each locked tab opens its own notice window, leaves the page on manto and posts no tab
		// change.
		foreach (string tab in new[] { "tradeTab", "weaponTab", "battleTab" })
			main.GetChild(tab).onClick.Call();

		Assert.Equal(new[] { "TradeLockedWindow", "WeaponLockedWindow", "BattleLockedWindow" }, Windows());
		Assert.Equal("manto", main.page.selectedPage);
		Assert.Empty(posted);

		// The pushed change unlocks tradeTab alone, and the tick lets the push be handled before
		// the tab is tapped again.
		Server.Instance.Push("UnlockSystem", "change", Json("{\"changeObject\": {\"unlockSystem\": {\"main\": {\"tradeTab\": {}}}}}"));
		Engine.Tick(0.1f);
		main.GetChild("tradeTab").onClick.Call();

		Assert.Equal(new object[] { "trade" }, posted);
		Assert.True(main.tradeNode.visible);
		Assert.False(main.GetChild("manto").visible);
		Assert.Same(main.tradeNode.GetChild("list"), main.currentList);
	}

	[Fact]
	public void TheSidePanelListsTheUnlockedEntriesWithTheirRedPointsAndTheCowboyEntryOpensThePackShop()
	{
		EducationNode main = Start(MantoStatus.Locked, 1, "cowboy", "bag");

		Assert.Equal(new[] { "CowboyBtn", "BagBtn" }, Entries(main).GetChildren().Select(x => x.GetType().Name));
		// With one cowboy pack held, the cowboy entry shows its red point and the bag entry does
		// not, and the combo box's own red point shows as well.
		Assert.True(((CowboyBtn)Entries(main).GetChildAt(0)).redPoint.visible);
		Assert.False(((BagBtn)Entries(main).GetChildAt(1)).GetChild("redPoint").visible);
		Assert.True(main.entryComboxBox.redPoint.visible);

		// Opens the side panel and allows half a second before its entries are tapped.
		main.entryComboxBox.controlBtn.onClick.Call();
		Engine.Tick(0.5f);
		Entries(main).GetChildAt(1).onClick.Call();
		// The bag tap only posts its notification, while the cowboy tap opens the pack shop on
		// top.
		Entries(main).GetChildAt(0).onClick.Call();

		Assert.Equal(new object[] { "BagClickNotification" }, posted);
		Assert.IsType<CowboyPackageWindow>(PopupManager.Instance.GetTopWindow());
	}

	[Fact]
	public void AnEntryNewlyUnlockedPopsInWhenThePlayerGainsExperience()
	{
		EducationNode main = Start(MantoStatus.Locked, 0, "cowboy");
		Assert.Equal("up", main.entryComboxBox.status.selectedPage);

		// The push unlocks bag along with a resource change. The new BagBtn comes second in the
		// list, starts at scale 0, and the panel turns to down.
		Server.Instance.Push("Order", "change", Json("{\"changeObject\": {\"unlockSystem\": {\"main\": {\"bag\": {}}}, \"resource\": {\"main\": {\"3\": {\"id\": 3, \"count\": 90}}}}}"));
		Engine.Tick(0.1f);
		GObject bag = Entries(main).GetChildAt(1);
		Assert.IsType<BagBtn>(bag);
		Assert.Equal("down", main.entryComboxBox.status.selectedPage);
		Assert.Equal(0f, bag.scaleX);

		// One second later the entry has grown to full scale.
		Engine.Tick(1f);
		Assert.Equal(1f, bag.scaleX);
	}

	[Fact]
	public void AtLoginTheAlertMarkShowsAShaftWaitingAndTheRedDotOnlyWhatIsPending()
	{
		// Shaft 2 is unlocked but not activated, so the alert mark shows. No entry is unlocked, so
		// the panel's red dot stays hidden even though one pack is held.
		EducationNode main = Start(MantoStatus.Unlocked, 1);

		Assert.True(main.mantoAlertNode.visible);
		Assert.False(main.entryComboxBox.redPoint.visible);
	}

	[Fact]
	public void TheTopBarsFaqButtonOpensTheFaq()
	{
		EducationNode main = Start(MantoStatus.Locked, 0);

		main.GetChild("faqBtn").onClick.Call();

		Assert.IsType<FAQWindow>(PopupManager.Instance.GetTopWindow());
	}
}

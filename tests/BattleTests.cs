/*
 * Drives the battle through its UI. Fight syncs a bounty and a pvp team of three armed foremen
 * with three props, opens the arena, then clicks its battle button. StartBattle runs Fight and
 * returns the one BattleNode on the root, and Card flattens a pre-fight card into a single string.
 * The HUD tests create their nodes directly with CreateInstance and tick the engine while changing
 * the data those nodes read. Dispose restores the battle prepare data and the static speed, so
 * that one test's changes do not leak into the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Battle;
using BattleOverUI;
using FairyGUI;
using GameServer;
using TransitionUI;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The battle as far as the slice holds it: the way from the arena to the battle's pre-fight
/// cards, the HUD's skill button, health bar and hero node, the settings panel and the battle-over
/// node.
/// </summary>
public class BattleTests : IDisposable
{
	public BattleTests()
	{
		TestGame.LoadPlayer();
		// Deleting all prefs here means no value stored earlier is read by these tests.
		PlayerPrefs.DeleteAll();
		TestGame.Boot();
		Server.Instance.Requests.Clear();
		UIPackage.AddPackage("Battle");
	}

	public void Dispose()
	{
		// Fight overwrites the battle prepare data, and this puts back the server's own table for
		// the next test.
		DataHandler<BattlePrepareDataHandler>.Instance.SetSyncData(Server.Instance.PlayerTable("battlePrepare"));
		// Speed is static, so the 3 set by the settings test would otherwise persist.
		BattleSettingNode.Speed = 1f;
		TestGame.Stop();
	}

	/// <summary>
	/// The arena's battle button with a full team, each foreman armed, and the mode's props carried.
	/// </summary>
	static ArenaWindow Fight()
	{
		DataHandler<BountyDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"1\": {\"id\": 1, \"progressCount\": 0, \"openTime\": 0}}}"));
		DataHandler<BattlePrepareDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"pvp\": {\"foreman\": [{\"id\": 1, \"weapon\": 1}, {\"id\": 2, \"weapon\": 1}, {\"id\": 3, \"weapon\": 1}], \"props\": [1, 2, 4]}}}"));
		var arena = new ArenaWindow("pvp", false);
		PopupManager.Instance.ShowWindow(arena);
		// A 1 s tick lets the arena open before its button is clicked. The 0.2 s tick after the
		// click gives the battleBegin answer time to be handled.
		Engine.Tick(1f);
		((BattlePrepareUI.ArenaNode)arena.MainNode).battleButton.onClick.Call();
		Engine.Tick(0.2f);
		return arena;
	}

	static BattleNode StartBattle()
	{
		Fight();
		return GRoot.inst.GetChildren().OfType<BattleNode>().Single();
	}

	static string Card(BattleNode battle, string side)
	{
		var card = (TransitionInfoNode)battle.GetChild(side);
		// Fields are the controller page, the name, the level text, the cup count (or "-" when the
		// cup node is hidden) and the list length. For example, "hero Tester LV.3 120 3" means the
		// hero page with three cowboys.
		return string.Join(" ", card.status.selectedPage, card.nameNode.title, card.lvLabel.text,
			card.cupNode.visible ? ((CommonUI.CupNode)card.cupNode).countLabel.text : "-", card.list.numItems);
	}

	[Fact]
	public void BattleFromTheArenaShowsThePreFightCardOfEachTeam()
	{
		var battle = StartBattle();

		// The last recorded request must be the battle start.
		Assert.Equal("Battle/battleBegin", Server.Instance.Requests.Last().Module + "/" + Server.Instance.Requests.Last().Action);
		Assert.Empty(GRoot.inst.GetChildren().OfType<EducationUI.EducationNode>());
		Assert.Equal("hero Tester LV.3 120 3", Card(battle, "self"));
		Assert.Equal("enemy Old LV.4 130 2", Card(battle, "enemy"));
		// The first cowboy in the enemy list shows level "3".
		var first = (CowboyInfoNode)((TransitionInfoNode)battle.GetChild("enemy")).list.GetChildAt(0);
		Assert.Equal("3", first.levelLabel.text);
	}

	[Fact]
	public void RefusedBattleStartLeavesTheArenaOpen()
	{
		// The error is registered before Fight, so battleBegin is answered with code 1. The arena
		// then stays on the root and no BattleNode appears.
		Server.Instance.AnswerError("Battle", "battleBegin", 1);
		var arena = Fight();

		Assert.Empty(GRoot.inst.GetChildren().OfType<BattleNode>());
		Assert.Same(GRoot.inst, arena.parent);
	}

	[Fact]
	public void SkillButtonIsUsableOnceItsCooldownEndsAndCoolsDownAgainAfterUse()
	{
		// The mask value is derived from the cooldown fraction: 4 left of 10 gives 40.
		var data = new EquipmentSkillData { Id = 5, SkillId = 2, currentCount = 2, cooldown = 10f, currentCooldown = 4f };
		var button = EquipmentSkillButton.CreateInstance();
		button.reloadData(new Dictionary<string, object> { { "skillData", data }, { "iconUrl", "icon" } });
		Engine.Tick(0.1f);
		Assert.Equal(EquipmentSkillNodeStatus.Cooldowning, button.status);
		Assert.Equal(40, button.skillMaskBarNode.value);

		// Once the remaining cooldown reaches 0, a tick moves the button to CanUse.
		data.currentCooldown = 0f;
		Engine.Tick(0.1f);
		Assert.Equal(EquipmentSkillNodeStatus.CanUse, button.status);

		// While isEffect is true after use, the status is Useing. Clearing the effect with 10 s of
		// cooldown left turns it back to Cooldowning.
		data.isEffect = true;
		data.currentCount = 1;
		button.UseSkill();
		Engine.Tick(0.1f);
		Assert.Equal(EquipmentSkillNodeStatus.Useing, button.status);
		data.isEffect = false;
		data.currentCooldown = 10f;
		Engine.Tick(0.1f);
		Assert.Equal(EquipmentSkillNodeStatus.Cooldowning, button.status);

		data.currentCooldown = 0f;
		Engine.Tick(0.1f);
		// Using the last charge (count 0) ends in NotUse with the icon grayed.
		data.currentCount = 0;
		button.UseSkill();
		data.isEffect = false;
		Engine.Tick(0.1f);
		Assert.Equal(EquipmentSkillNodeStatus.NotUse, button.status);
		Assert.True(button.skillIcon.grayed);

		// An empty dictionary carries no skill data, so the status becomes NULL.
		button.reloadData(new Dictionary<string, object>());
		Assert.Equal(EquipmentSkillNodeStatus.NULL, button.status);
		button.Dispose();
	}

	[Fact]
	public void HeroNodeColoursItsHealthAndTakesTheBossLayoutOfItsSide()
	{
		var hero = HeroNode.CreateInstance();
		// A boss on the right side takes the "bossRight" layout.
		hero.locationType = Lowercase.Right;
		hero.ReloadNodeView(new HeroInstanceData { isBoss = true });
		Assert.Equal("bossRight", hero.status.selectedPage);
		Assert.Equal("boss", hero.bloodBar.iconStatus.selectedPage);
		Assert.Equal("notIcon", hero.winnerNode.status.selectedPage);

		// The Select is lazy, so UpdateHealth runs during Assert.Equal's enumeration, in order.
		// Against 120 max, 80 and 120 are green, 40 to 79 are orange, and 39 is red.
		var colours = new[] { 120, 80, 79, 40, 39 }.Select(hp => { hero.UpdateHealth(hp, 120); return hero.bloodBar.status.selectedPage; });
		Assert.Equal(new[] { "green", "green", "orange", "orange", "red" }, colours);
		hero.Dispose();
	}

	[Fact]
	public void DamageNumberShowsOverTheBarAndGoesWhenItsAnimationEnds()
	{
		var bar = HeroNode.CreateInstance().bloodBar;
		// The damage shows as "-30" on a TipsLabel and the heal as "+25" on an EffectLabel. A 2 s
		// tick removes both.
		bar.PlayDamgeAnimation(30, false, Lowercase.Left);
		bar.PlayHPEffectLabelAnimation(25);
		Assert.Equal("-30", bar.GetChildren().OfType<TipsLabel>().Single().normalLabel.text);
		Assert.Equal("+25", bar.GetChildren().OfType<EffectLabel>().Single().hpLabel.text);

		Engine.Tick(2f);
		Assert.Empty(bar.GetChildren().OfType<TipsLabel>());
		Assert.Empty(bar.GetChildren().OfType<EffectLabel>());
	}

	[Fact]
	public void SettingsButtonOpensTheSettingsWhoseOkKeepsTheSlidersForTheBattleStartedOver()
	{
		var battle = StartBattle();
		battle.settingButton.onClick.Call();
		var window = (BattleSettingWindow)PopupManager.Instance.GetTopWindow();
		var node = (BattleSettingNode)window.MainNode;
		// The label reads "1" because Dispose resets Speed between tests.
		Assert.Equal("1", node.speedLabel.text);
		node.speedSlider.value = 3;
		// onChanged is called by hand after setting the value, so the node handles the change as
		// it would a drag.
		node.speedSlider.onChanged.Call();
		// OK closes the window, stores Speed 3 and starts a new BattleNode. Reopening the settings
		// there shows "3".
		node.okButton.onClick.Call();

		Assert.Equal(3f, BattleSettingNode.Speed);
		Assert.Null(window.parent);
		var restarted = GRoot.inst.GetChildren().OfType<BattleNode>().Single();
		Assert.NotSame(battle, restarted);
		restarted.settingButton.onClick.Call();
		Assert.Equal("3", ((BattleSettingNode)PopupManager.Instance.GetTopWindow().MainNode).speedLabel.text);
	}

	[Fact]
	public void BattleOverNodeShowsTheChestAndTheCupsWon()
	{
		// Only this test needs the BattleOverUI package.
		UIPackage.AddPackage("BattleOverUI");
		// Slot 1 holds a chest with configId 2, and slot 2 has configId 0.
		DataHandler<ChestDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"1\": {\"id\": 1, \"configId\": 2, \"chestLevel\": 1, \"unlockTime\": 0}, \"2\": {\"id\": 2, \"configId\": 0, \"chestLevel\": 1, \"unlockTime\": 0}}}"));
		var node = GrabResultNode.CreateInstance();

		// A win with a chest and 25 cups gives haveChest, and positive cups carry a "+" sign.
		node.Reload((int)BattleResultStatus.Win, DataHandler<ChestDataHandler>.Instance.GetSlotData(1), 25);
		Assert.Equal("haveChest +25", node.status.selectedPage + " " + node.cupNpde.countLabel.text);
		Assert.False(string.IsNullOrEmpty(node.chestNode.chestIcon.url));

		// With no chest, a loss shows "-10" and a win with 0 cups shows "0", both on noneChest.
		node.Reload((int)BattleResultStatus.Lose, null, -10);
		Assert.Equal("noneChest -10", node.status.selectedPage + " " + node.cupNpde.countLabel.text);
		node.Reload((int)BattleResultStatus.Win, null, 0);
		Assert.Equal("noneChest 0", node.status.selectedPage + " " + node.cupNpde.countLabel.text);

		// Once slot 2 is gone, a win with a null chest shows haveChest, so the page is not set by
		// the chest argument alone.
		DataHandler<ChestDataHandler>.Instance.SetSyncData(Json("{\"main\": {\"1\": {\"id\": 1, \"configId\": 2, \"chestLevel\": 1, \"unlockTime\": 0}}}"));
		node.Reload((int)BattleResultStatus.Win, null, 10);
		Assert.Equal("haveChest +10", node.status.selectedPage + " " + node.cupNpde.countLabel.text);
	}
}

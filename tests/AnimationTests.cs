using System;
using System.Collections.Generic;
using UnityEngine;
using EducationUI;
using FairyGUI;
using GameServer;
using Xunit;

/// <summary>
/// The main screen's animations: the guide character that idles, follows the guide and leaves on a
/// tab change, and the screen's part of a shaft's unlock.
/// </summary>
public class AnimationTests : IDisposable
{
	/// <summary>
	/// Starts the game with the test player, whose shaft 2 is in that status (an unlock under way
	/// ends two seconds after the start), whose trade tab is unlocked and who has completed the
	/// guides given.
	/// </summary>
	static EducationNode Start(MantoStatus shaftTwo, params int[] completed)
	{
		TestGame.LoadPlayer();
		Dictionary<string, object> shaft = Server.Instance.PlayerTable("manto").dictionaryValue("main").dictionaryValue("2");
		shaft["status"] = (long)shaftTwo;
		shaft["unlockTime"] = 1000002L;
		Server.Instance.PlayerTable("unlockSystem").dictionaryValue("main")["tradeTab"] = new Dictionary<string, object>();
		// The login merges into the table held: other tests' unlocked systems are dropped first.
		DataHandler<UnlockSystemDataHandler>.Instance.SetSyncData(Server.Instance.PlayerTable("unlockSystem"));
		var main = new Dictionary<string, object>();
		foreach (int id in completed)
			main[id.ToString()] = true;
		DataHandler<GuideDataHandler>.Instance.SetSyncData(new Dictionary<string, object> { { "main", main } });
		TestGame.Boot();
		return EducationNode.educationNode;
	}

	public void Dispose()
	{
		TestGame.Stop();
	}

	/// <summary>
	/// The line the character says when tapped, or null when the tap brings none.
	/// </summary>
	static string Tap(NpcButton npc)
	{
		npc.onClick.Call();
		return npc.sayPopUpsNode.visible ? ((CommonUI.SayPopUpsNode)npc.sayPopUpsNode).titleLabel.text : null;
	}

	[Fact]
	public void TheCharacterHoldsItsGuidePoseWhileAGuideRunsAndIdlesAgainAfter()
	{
		NpcButton npc = Start(MantoStatus.Locked).npcButton;
		Assert.True(DataHandler<GuideDataHandler>.Instance.IsGuiding);
		Engine.Tick(0.1f);
		Assert.Null(Tap(npc));

		// Guides 101 and 102 end on a touch each; 103 waits for the trade tab.
		GlobalController.Instance.GuideLayer.onClick.Call();
		GlobalController.Instance.GuideLayer.onClick.Call();
		Assert.False(DataHandler<GuideDataHandler>.Instance.IsGuiding);
		Engine.Tick(0.1f);
		Assert.Equal("Yes, my lord.", Tap(npc));
	}

	[Fact]
	public void OnATabChangeTheCharacterSlidesOffThatWayAndComesBackToTheMiddle()
	{
		EducationNode main = Start(MantoStatus.Locked, 101, 102, 103, 201);
		NpcButton npc = main.npcButton;
		Engine.Tick(0.1f);

		main.GetChild("tradeTab").onClick.Call();
		Engine.Tick(1f);
		Assert.Equal(-2 * GRoot.inst.width, npc.x, 1);
		Assert.Null(Tap(npc));

		// After the pause it is back in the middle for its entrance, then idles.
		Engine.Tick(0.5f);
		Assert.Equal((GRoot.inst.width - npc.actualWidth) / 2f, npc.x, 1);
		Engine.Tick(1.1f);
		Assert.Equal("Yes, my lord.", Tap(npc));
	}

	[Fact]
	public void ATabChangeDuringAGuideHandsTheCharacterToItsGuideStateAndItIdlesWhenTheGuideEnds()
	{
		EducationNode main = Start(MantoStatus.Locked, 101, 102, 201);
		NpcButton npc = main.npcButton;
		Engine.Tick(0.1f);

		// Guide 103 starts with the trade tab, while the character leaves and comes back.
		main.GetChild("tradeTab").onClick.Call();
		Engine.Tick(3f);
		Assert.True(DataHandler<GuideDataHandler>.Instance.IsGuiding);

		GlobalController.Instance.GuideLayer.onClick.Call();
		Engine.Tick(0.1f);
		Assert.Equal("Yes, my lord.", Tap(npc));
	}

	[Fact]
	public void TheLevelUpSoundLowersTheMusicOnlyWhileItPlaysThoughTheScreenGoesFirst()
	{
		Start(MantoStatus.Locked, 101, 102, 103, 201);
		Server.Instance.Push("User", "change", TestGame.Json("{\"changeObject\": {\"user\": {\"main\": {\"userLevel\": 4}}}}"));
		Engine.Tick(0.1f);
		Assert.Equal(0.7f, AudioController.GetCategoryVolume("Music"));

		// The main screen is made again (as a battle's end brings it back) before the sound ends.
		PopupManager.Instance.ReloadTransitionScene(SceneName.Education);
		Engine.Tick(1f);
		Assert.Equal(1f, AudioController.GetCategoryVolume("Music"));
	}

	[Fact]
	public void AShaftDoneUnlockingShowsTheAlertMarkAndItsBlastFlashesTheScreenAndClearsIt()
	{
		EducationNode main = Start(MantoStatus.Unlocking);
		MantoCellNode cell = ((MantoNode)main.GetChild("manto")).GetMantoCellNode(2);
		Engine.Tick(1f);
		Assert.False(main.mantoAlertNode.visible);

		Engine.Tick(2f);
		Assert.True(main.mantoAlertNode.visible);

		cell.unlockedNode.onClick.Call();
		Engine.Tick(0.7f);
		Assert.True(main.flash.visible);
		Assert.False(main.mantoAlertNode.visible);
		// The blast ends, with the screen on the stage.
		Engine.Tick(2f);
		Assert.False(main.flash.visible);
	}
}

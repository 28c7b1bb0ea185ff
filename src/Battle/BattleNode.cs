using System.Collections.Generic;
using FairyGUI;
using TransitionUI;
using UnityEngine;

namespace Battle
{
	/// <summary>
	/// The battle's screen, which the way to the battle scene shows: the pre-fight card of each
	/// team, the player's over the enemy's, from the battle that BattleDataHandler began, and the
	/// settings button, which opens the battle settings for this battle. The fight itself is not in
	/// the slice.
	/// </summary>
	public class BattleNode : GComponent
	{
		public GButton settingButton;

		public BattleNode()
		{
			name = "BattleNode";
			MakeFullScreen();
			Dictionary<string, object> battle = DataHandler<BattleDataHandler>.Instance.BattleData;
			BattleModeType modeType = (BattleModeType)battle.intValue("modeType");
			string[] sides = { Lowercase.Self, Lowercase.Enemy };
			for (int i = 0; i < sides.Length; i++)
			{
				TransitionInfoNode card = TransitionInfoNode.CreateInstance();
				card.name = sides[i];
				card.reloadData(modeType, battle.dictionaryValue(sides[i]));
				card.xy = new Vector2(0, height / 2 * i);
				AddChild(card);
			}
			settingButton = (GButton)UIPackage.CreateObject("Battle", "SettingButton");
			settingButton.onClick.Add(() => SingletonData<PopupManager>.Instance.ShowWindow(new BattleSettingWindow { battleNode = this }));
			AddChild(settingButton);
		}

		/// <summary>
		/// The badges of the rounds won belong to the fight, which the slice lacks: none to show.
		/// </summary>
		public void ReloadBadge()
		{
		}

		/// <summary>
		/// The battle starts over: the battle scene is loaded again.
		/// </summary>
		public void restartGame()
		{
			SingletonData<PopupManager>.Instance.ReloadTransitionScene(SceneName.Battle);
		}
	}
}

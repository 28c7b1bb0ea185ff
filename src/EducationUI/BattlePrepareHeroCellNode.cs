using System.Collections.Generic;
using CommonUI;
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	/// <summary>
	/// A foreman's row of the battle team's list: its head (with the team badge and its place in the
	/// team), name, level and stars, and the equipment and upgrade buttons with their red points;
	/// status shows the row selected.
	/// </summary>
	public class BattlePrepareHeroCellNode : GComponent
	{
		private int _battleIndex;

		public Controller status;
		public HeroIconNode heroIconNode;
		public GTextField nameLabel;
		public GTextField levelLabel;
		public StarGradeNode starNode;
		public RedPointButton equipmentButton;
		public RedPointButton upgradeButton;
		public const string URL = "ui://i5c3g3lsbphcn0";

		/// <summary>
		/// The ids of the team's foremen.
		/// </summary>
		public List<int> inBattleList;

		public ForemanData ForemanData { get; private set; }

		/// <summary>
		/// The foreman's place in the team, from 1, on its badge.
		/// </summary>
		public int battleIndex
		{
			get { return _battleIndex; }
			set
			{
				_battleIndex = value;
				heroIconNode.teamLabel.text = value.ToString();
			}
		}

		public void ReloadData(ForemanData foremanData)
		{
			ForemanData = foremanData;
			heroIconNode.icon = foremanData.ConfigData.HeadUrl;
			nameLabel.text = Common.LocalizedStringForKey(foremanData.GetObjectData.Title);
			levelLabel.text = string.Format(Common.LocalizedStringForKey("LV.{0}"), foremanData.Level);
			starNode.reload(foremanData.Grade);
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			status = GetControllerAt(0);
			heroIconNode = (HeroIconNode)GetChildAt(0);
			nameLabel = (GTextField)GetChildAt(1);
			levelLabel = (GTextField)GetChildAt(2);
			starNode = (StarGradeNode)GetChildAt(3);
			equipmentButton = (RedPointButton)GetChildAt(4);
			upgradeButton = (RedPointButton)GetChildAt(5);
		}
	}
}

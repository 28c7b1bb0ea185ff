using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	/// <summary>
	/// The battle team's upgrade list: a row a foreman (BattlePrepareHeroCellNode) and the close
	/// button.
	/// </summary>
	public class BattleUpgradeNode : GComponent
	{
		public GButton closeButton;
		public GList cowboyList;
		public const string URL = "ui://i5c3g3lsbtupg0";

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			closeButton = (GButton)GetChildAt(0);
			cowboyList = (GList)GetChildAt(1);
		}
	}
}

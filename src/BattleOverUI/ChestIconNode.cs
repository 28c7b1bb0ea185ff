using FairyGUI;

namespace BattleOverUI
{
	/// <summary>
	/// The chest a battle won: its name and icon.
	/// </summary>
	public class ChestIconNode : GComponent
	{
		public GTextField chestName;
		public GLoader chestIcon;
		public const string URL = "ui://0b5tx5ogchicnd1";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			chestName = (GTextField)GetChildAt(0);
			chestIcon = (GLoader)GetChildAt(1);
		}
	}
}

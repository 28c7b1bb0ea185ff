using FairyGUI;

namespace BattleOverUI
{
	/// <summary>
	/// The cups a battle won or lost.
	/// </summary>
	public class GameOverCupNode : GComponent
	{
		public GTextField countLabel;
		public const string URL = "ui://0b5tx5oggocpnd1";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			countLabel = (GTextField)GetChildAt(0);
		}
	}
}

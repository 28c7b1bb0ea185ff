using FairyGUI;

namespace GameCreditsUI
{
	/// <summary>
	/// The credits: who made the game.
	/// </summary>
	public class GameSettingDeveloperNode : GComponent
	{
		public const string URL = "ui://gcrdt0uigsdnode";
	}
}

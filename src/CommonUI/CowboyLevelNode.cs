using FairyGUI;

namespace CommonUI
{
	/// <summary>
	/// A cowboy's level badge; its title is the level.
	/// </summary>
	public class CowboyLevelNode : GLabel
	{
		public const string URL = "ui://qplaitbvcblvnd";
	}
}

using FairyGUI;

namespace Battle
{
	/// <summary>
	/// The battle's big button, the settings panel's ok.
	/// </summary>
	public class ShootButton : GButton
	{
		public const string URL = "ui://14mji3uqshootb1";
	}
}

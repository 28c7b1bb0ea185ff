using FairyGUI;

namespace CommonUI
{
	/// <summary>
	/// A player's name, with the friend mark (status "friend" or "none").
	/// </summary>
	public class CommonNameNode : GLabel
	{
		public Controller status;
		public const string URL = "ui://qplaitbvcmnmnd1";

		public void reloadView(string userName, string friendStatus)
		{
			title = userName;
			status.selectedPage = friendStatus;
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			status = GetControllerAt(0);
		}
	}
}

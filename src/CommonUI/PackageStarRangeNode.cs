using FairyGUI;
using FairyGUI.Utils;

namespace CommonUI
{
	/// <summary>
	/// The star range of a character pack: its status page is the pack's object key.
	/// </summary>
	public class PackageStarRangeNode : GComponent
	{
		public Controller status;
		public const string URL = "ui://qplaitbvpksr1";

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			status = GetControllerAt(0);
		}
	}
}

using FairyGUI;

namespace BattlePrepareUI
{
	/// <summary>
	/// The arena's loading panel: its status page is stepLoading while it loads, then stepPlay.
	/// </summary>
	public class LoadingNode : GComponent
	{
		public Controller status;
		public const string URL = "ui://0zlwsuklloadnd1";

		public static LoadingNode CreateInstance()
		{
			return (LoadingNode)UIPackage.CreateObject("BattlePrepareUI", "LoadingNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			this.status = this.GetControllerAt(0);
		}
	}
}

using FairyGUI;

namespace BattlePrepareUI
{
	/// <summary>
	/// An opening chest: closed on the close page, open with its rewards on the open page.
	/// </summary>
	public class OpenChestNode : GComponent
	{
		public Controller status;
		public GLoader closeChest;
		public GLoader openChest;
		public GList rewardList;
		public const string URL = "ui://0zlwsuklopcnd1";

		public static OpenChestNode CreateInstance()
		{
			return (OpenChestNode)UIPackage.CreateObject("BattlePrepareUI", "OpenChestNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			this.status = this.GetControllerAt(0);
			this.closeChest = (GLoader)this.GetChildAt(0);
			this.openChest = (GLoader)this.GetChildAt(1);
			this.rewardList = (GList)this.GetChildAt(2);
		}
	}
}

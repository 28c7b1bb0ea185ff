using FairyGUI;

namespace BattlePrepareUI
{
	/// <summary>
	/// A speed-up button: an ad for the player, a boost for VIP.
	/// </summary>
	public class NormalToolsADButton : GButton
	{
		public Controller status;
		public const string URL = "ui://0zlwsukladbtn1";

		public static NormalToolsADButton CreateInstance()
		{
			return (NormalToolsADButton)UIPackage.CreateObject("BattlePrepareUI", "NormalToolsADButton");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			this.status = this.GetControllerAt(0);
		}
	}
}

using FairyGUI;

namespace BattlePrepareUI
{
	/// <summary>
	/// Starts a chest's unlock (its time) or opens it now (its dollar price).
	/// </summary>
	public class UnlockChestButton : GButton
	{
		public Controller status;
		public GTextField timeLabel;
		public GTextField dollarLabel;
		public const string URL = "ui://0zlwsuklulcbtn1";

		public static UnlockChestButton CreateInstance()
		{
			return (UnlockChestButton)UIPackage.CreateObject("BattlePrepareUI", "UnlockChestButton");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			this.status = this.GetControllerAt(0);
			this.timeLabel = (GTextField)this.GetChildAt(0);
			this.dollarLabel = (GTextField)this.GetChildAt(1);
		}
	}
}

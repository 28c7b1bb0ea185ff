/*
 * A chest slot button that binds its status controller and four children, the icon, time, progress
 * and price, by position.
 */
using FairyGUI;

namespace BattlePrepareUI
{
	/// <summary>
	/// A chest slot's button; its status pages follow ChestSlotStatus: empty, locked, unlocking, free, open.
	/// </summary>
	public class ChestStatusButton : GButton
	{
		public Controller status;
		public GLoader bigChestIcon;
		public GTextField unlockTime;
		public UnlockingProgress unlockingProgress;
		public GTextField costDollar;
		public const string URL = "ui://0zlwsuklcsbtn1";

		public static ChestStatusButton CreateInstance()
		{
			return (ChestStatusButton)UIPackage.CreateObject("BattlePrepareUI", "ChestStatusButton");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			// Controller 0 drives the status pages, and children 0 to 3 must keep this order in
			// the layout.
			this.status = this.GetControllerAt(0);
			this.bigChestIcon = (GLoader)this.GetChildAt(0);
			this.unlockTime = (GTextField)this.GetChildAt(1);
			this.unlockingProgress = (UnlockingProgress)this.GetChildAt(2);
			this.costDollar = (GTextField)this.GetChildAt(3);
		}
	}
}

using FairyGUI;

namespace MantoRewardUI
{
	/// <summary>
	/// One mileage reward: its status page is locked until its mileage is reached, then claim until
	/// taken, then claimed.
	/// </summary>
	public class MantoRewardCellNode : GComponent
	{
		public const string URL = "ui://m4rw0d01cell";

		public Controller status;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			status = GetController("status");
		}

		public void Reload(MileageRewardClaimData claimData)
		{
			status.selectedPage = claimData.Claimed ? "claimed" : claimData.Completed ? "claim" : "locked";
		}
	}
}

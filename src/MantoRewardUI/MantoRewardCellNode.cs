/*
 * Shows one mileage reward row. ConstructFromXML binds the child objects and wires the list
 * renderer and claim click once, and Reload then fills the row from a claim record. Both the
 * renderer and the click read _claimData and _rewards, which only Reload sets, so Reload must run
 * first.
 */
using System.Collections.Generic;
using FairyGUI;

namespace MantoRewardUI
{
	/// <summary>
	/// One mileage reward: the gold it needs, its reward, and its status page: locked until its
	/// mileage is reached, then claim until taken, then claimed. The claim button claims it.
	/// </summary>
	public class MantoRewardCellNode : GComponent
	{
		public const string URL = "ui://m4rw0d01cell";

		public Controller status;

		public GTextField goldLabel;

		public GList rewardList;

		public GButton claimBtn;

		private MileageRewardClaimData _claimData;

		private List<ObjectKeyCount> _rewards;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			status = GetController("status");
			goldLabel = (GTextField)GetChild("goldLabel");
			rewardList = (GList)GetChild("rewardList");
			claimBtn = (GButton)GetChild("claimBtn");
			rewardList.itemRenderer = RewardItemRenderer;
			claimBtn.onClick.Add(ClaimBtnEvent);
		}

		public void Reload(MileageRewardClaimData claimData)
		{
			_claimData = claimData;
			// Claimed is checked first, so a record that is both claimed and completed shows
			// "claimed".
			status.selectedPage = claimData.Claimed ? "claimed" : claimData.Completed ? "claim" : "locked";
			MileageRewardConfig config = DataHandler<MantoDataHandler>.Instance.GetMileageRewardConfig(claimData.Id);
			goldLabel.text = config.Gold.toMPString();
			_rewards = ConfigHandler<RewardDataHandler>.Instance.GetRewardList(config.RewardId);
			// Setting numItems calls RewardItemRenderer for each index, and that reads _rewards,
			// so _rewards must be assigned before this line.
			rewardList.numItems = _rewards.Count;
		}

		private void RewardItemRenderer(int index, GObject obj)
		{
			((CommonUI.ObjectIconNode2)obj).reload(ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(_rewards[index].Key), _rewards[index].Count);
		}

		private void ClaimBtnEvent()
		{
			// The claim goes through the manto data handler. The row's page changes only on a
			// later Reload.
			PopupManager.ProcessErrorCode(DataHandler<MantoDataHandler>.Instance.WebClaimMileageReward(_claimData.Id));
		}
	}
}

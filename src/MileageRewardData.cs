using System.Collections.Generic;

/// <summary>
/// The player's mileage rewards, the manto table's "mileageReward" list: one claim record each.
/// </summary>
public class MileageRewardData
{
	public List<MileageRewardClaimData> ClaimDatas { get; private set; }

	public MileageRewardData()
	{
		ClaimDatas = new List<MileageRewardClaimData>();
	}

	public void ReloadData(List<object> list)
	{
		ClaimDatas.Clear();
		if (list == null)
			return;
		foreach (object item in list)
		{
			MileageRewardClaimData claimData = new MileageRewardClaimData();
			claimData.ReloadData(item.toDictionary());
			ClaimDatas.Add(claimData);
		}
	}

	/// <summary>
	/// The first reward not claimed yet; null when all are.
	/// </summary>
	public MileageRewardClaimData GetMileageRewardClaimData()
	{
		return ClaimDatas.Find(x => !x.Claimed);
	}
}

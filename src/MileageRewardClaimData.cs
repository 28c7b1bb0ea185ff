using System.Collections.Generic;

/// <summary>
/// One mileage reward of the player: {id, completed: its mileage reached, claimed: its reward taken}.
/// </summary>
public class MileageRewardClaimData
{
	public int Id { get; private set; }

	public bool Completed { get; private set; }

	public bool Claimed { get; private set; }

	public void ReloadData(Dictionary<string, object> data)
	{
		Id = data.intValue("id");
		Completed = data.boolValue("completed");
		Claimed = data.boolValue("claimed");
	}
}

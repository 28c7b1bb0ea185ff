using System.Collections.Generic;

/// <summary>
/// The player's way through the PVE stages: {stageId}, the stage reached.
/// </summary>
public class PveData
{
	public int StageId { get; private set; }

	public void ReloadData(Dictionary<string, object> data)
	{
		StageId = data.intValue("stageId");
	}
}

using System.Collections.Generic;

/// <summary>
/// The player's way through the PVE stages: {chapterId, stageId}, the chapter and stage reached.
/// </summary>
public class PveData
{
	public int ChapterId { get; private set; }

	public int StageId { get; private set; }

	public void ReloadData(Dictionary<string, object> data)
	{
		ChapterId = data.intValue("chapterId");
		StageId = data.intValue("stageId");
	}
}

using System.Collections.Generic;

/// <summary>
/// One of the player's fuse slots, where complexes are made: {id, status}.
/// </summary>
public class FuseSlotData
{
	public int Id { get; private set; }

	public FuseSlotStatus Status { get; private set; }

	public void ReloadData(Dictionary<string, object> data)
	{
		Id = data.intValue("id", Id);
		Status = (FuseSlotStatus)data.intValue("status", (int)Status);
	}
}

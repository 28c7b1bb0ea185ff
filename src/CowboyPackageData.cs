using System.Collections.Generic;

/// <summary>
/// One character pack: its config {id, costId} and the player's record {id, count}, the packs of
/// it the player holds unopened.
/// </summary>
public class CowboyPackageData
{
	public Dictionary<string, object> Data { get; private set; }

	public int id { get; private set; }

	public int costId { get; private set; }

	public int count { get; private set; }

	public int Count
	{
		get { return count; }
	}

	public void ReloadConfig(Dictionary<string, object> config)
	{
		id = config.intValue("id");
		costId = config.intValue("costId");
	}

	public void ReloadData(Dictionary<string, object> data)
	{
		Data = data ?? new Dictionary<string, object>();
		count = Data.intValue("count");
	}
}

/*
 * Holds the player's count of one material, reloaded from a server record, and compares it with a
 * cost.
 */
using System.Collections.Generic;

/// <summary>
/// How much the player holds of one material: {id, count}.
/// </summary>
public class MaterialData : IObjectCount
{
	public int id { get; private set; }

	public long count { get; private set; }

	public ObjectData GetObjectData
	{
		get { return ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("material", id); }
	}

	public bool CheckEnough(long cost)
	{
		return GetLackCount(cost) <= 0;
	}

	public long GetLackCount(long cost)
	{
		// The lack is clamped at zero: holding 30 against a cost of 50 lacks 20, and holding 80
		// lacks 0.
		return System.Math.Max(0L, cost - count);
	}

	public void ReloadData(Dictionary<string, object> data)
	{
		// The current values are passed as the defaults.
		id = data.intValue("id", id);
		count = data.longValue("count", count);
	}
}

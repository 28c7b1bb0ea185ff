using System.Collections.Generic;

/// <summary>
/// One of the player's resources: 1 gold, 2 dollar, 3 exp (ResourceType), and how much is held.
/// </summary>
public class ResourceData : IObjectCount
{
	public int Id { get; private set; }

	public int Count { get; private set; }

	/// <summary>
	/// The count shown to the player.
	/// </summary>
	public long ShowCount
	{
		get { return Count; }
	}

	public long count
	{
		get { return Count; }
	}

	public ObjectData GetObjectData
	{
		get { return ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("resource", Id); }
	}

	/// <summary>
	/// The resource's icon.
	/// </summary>
	public string Url
	{
		get { return GetObjectData.Url; }
	}

	public bool CheckEnough(long cost)
	{
		return GetLackCount(cost) <= 0;
	}

	public long GetLackCount(long cost)
	{
		return System.Math.Max(0L, cost - Count);
	}

	public void ReloadData(Dictionary<string, object> data)
	{
		Id = data.intValue("id", Id);
		Count = data.intValue("count", Count);
	}
}

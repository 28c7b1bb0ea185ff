using System.Collections.Generic;

/// <summary>
/// How much the player holds of one complex (a product made of materials): {id, count}.
/// </summary>
public class ComplexData
{
	public int id { get; private set; }

	public long count { get; private set; }

	public ObjectData GetObjectData
	{
		get { return ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("complex", id); }
	}

	public void ReloadData(Dictionary<string, object> data)
	{
		id = data.intValue("id", id);
		count = data.longValue("count", count);
	}
}

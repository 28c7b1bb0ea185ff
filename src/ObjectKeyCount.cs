using System.Collections.Generic;

/// <summary>
/// An amount of one object: its key (as in ObjectKey, e.g. "resourceGold") and its count. Read
/// as Key/Count and, by older callers, as key/count.
/// </summary>
public class ObjectKeyCount
{
	public string Key;

	public long Count;

	public ObjectKeyCount()
	{
	}

	public ObjectKeyCount(string key, long count)
	{
		Key = key;
		Count = count;
	}

	/// <summary>
	/// From a config or server record {"key": .., "count": ..}.
	/// </summary>
	public ObjectKeyCount(Dictionary<string, object> data)
	{
		Key = data.stringValue("key");
		Count = data.longValue("count");
	}

	public string key
	{
		get { return Key; }
	}

	public int count
	{
		get { return (int)Count; }
	}
}

using System.Collections.Generic;

/// <summary>
/// The player's steal record from one friend: its record in the "steal" table's "main", keyed by
/// the friend's id.
/// </summary>
public class StealData : IReloadData
{
	public int friendId;

	private readonly Dictionary<string, object> _data = new Dictionary<string, object>();

	public Dictionary<string, object> Data
	{
		get { return _data; }
	}

	public void ReloadData(Dictionary<string, object> data)
	{
		if (DictionaryConvert.isEmpty(data))
			return;
		DictionaryConvert.addEntriesFromDictionary(_data, data);
	}
}

/*
 * Keeps the player's user record, folding each reload into one dictionary and caching its hashId.
 */
using System.Collections.Generic;

/// <summary>
/// The player's own record in the "user" table.
/// </summary>
public class GameUserData : PlayerData, IReloadData
{
	private readonly Dictionary<string, object> _data = new Dictionary<string, object>();

	public Dictionary<string, object> Data
	{
		get { return _data; }
	}

	public string hashId { get; private set; }

	public override void ReloadData(Dictionary<string, object> data)
	{
		if (data.isEmpty())
			return;
		_data.addEntriesFromDictionary(data);
		// The base gets the accumulated _data rather than just the incoming update.
		base.ReloadData(_data);
		hashId = _data.stringValue("hashId");
	}
}

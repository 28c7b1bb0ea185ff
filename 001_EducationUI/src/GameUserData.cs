using System.Collections.Generic;

/// <summary>
/// The player's own record in the "user" table.
/// </summary>
public class GameUserData : IReloadData
{
	private readonly Dictionary<string, object> _data = new Dictionary<string, object>();

	public Dictionary<string, object> Data
	{
		get { return _data; }
	}

	public int userId { get; private set; }

	public string hashId { get; private set; }

	public string userName { get; private set; }

	public string avatar { get; private set; }

	public int userLevel { get; private set; }

	public int cup { get; private set; }

	public void ReloadData(Dictionary<string, object> data)
	{
		if (data.isEmpty())
			return;
		_data.addEntriesFromDictionary(data);
		userId = _data.intValue("userId");
		hashId = _data.stringValue("hashId");
		userName = _data.stringValue("userName");
		avatar = _data.stringValue("avatar");
		userLevel = _data.intValue("userLevel");
		cup = _data.intValue("cup");
	}
}

using System.Collections.Generic;

/// <summary>
/// A player as the server shows it to others: id, name, avatar, level, cups and the team in use
/// ({"foreman": [foreman records]}).
/// </summary>
public class PlayerData
{
	public int userId { get; private set; }

	public string userName { get; private set; }

	public string avatar { get; private set; }

	public int userLevel { get; private set; }

	public int cup { get; private set; }

	public Dictionary<string, object> usingTeam { get; private set; }

	public bool isMySelf
	{
		get { return userId == DataHandler<UserDataHandler>.Instance.GameUserData.userId; }
	}

	public bool isFriend
	{
		get { return DataHandler<FriendDataHandler>.Instance.GetCacheData(userId) != null; }
	}

	public virtual void ReloadData(Dictionary<string, object> data)
	{
		if (data.isEmpty())
			return;
		userId = data.intValue("userId");
		userName = data.stringValue("userName");
		avatar = data.stringValue("avatar");
		userLevel = data.intValue("userLevel");
		cup = data.intValue("cup");
		usingTeam = data.dictionaryValue("usingTeam");
	}
}

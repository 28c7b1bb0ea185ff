using GameLib.NotificationCenter;

/// <summary>
/// The player's invites, the "userInvite" table: {"main": {getInviteReward, inviteCount}}: whether
/// the reward for entering a friend's code is taken, and how many players entered the player's
/// code. UserInviteDataReload is posted when the table changes.
/// </summary>
public class UserInviteDataHandler : DataHandler<UserInviteDataHandler>
{
	public const string DataReload = "UserInviteDataReload";

	public bool getInviteReward
	{
		get { return _userData.dictionaryValue("main").boolValue("getInviteReward"); }
	}

	public int inviteCount
	{
		get { return _userData.dictionaryValue("main").intValue("inviteCount"); }
	}

	protected override void OnInit()
	{
		_tableName = "userInvite";
	}

	protected override void OnLoadUserData()
	{
		NotificationCenter.Default.Post(DataReload);
	}
}

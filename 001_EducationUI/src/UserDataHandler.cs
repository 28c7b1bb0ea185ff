using GameLib.NotificationCenter;

/// <summary>
/// The player's own record: the "user" table, {"main": {userId, hashId, userName, avatar,
/// userLevel, cup}}, kept on the device so the next start knows who logs in. GameUserData is null
/// until a record is held.
/// </summary>
public class UserDataHandler : DataHandler<UserDataHandler>
{
	public const string DataReload = "UserDataReload";

	public GameUserData GameUserData { get; private set; }

	/// <summary>
	/// Chest unlocks sped up by ads in this run.
	/// </summary>
	public int ChestAdSpeedUpCount { get; set; }

	protected override void OnInit()
	{
		_tableName = "user";
	}

	protected override void OnLoadUserData()
	{
		GameUserData = new GameUserData();
		GameUserData.ReloadData(_userData.dictionaryValue("main"));
		NotificationCenter.Default.Post(DataReload, null, GameUserData);
	}
}

using GameLib.NotificationCenter;

/// <summary>
/// The player's shares, the "share" table: {"main": {isShareWantedReward}}: whether a wanted
/// poster's share reward waits. GetShareWantedRewardNotification is posted when the table changes.
/// </summary>
public class ShareDataHandler : DataHandler<ShareDataHandler>
{
	public const string DataReload = "GetShareWantedRewardNotification";

	public bool isShareWantedReward
	{
		get { return _userData.dictionaryValue("main").boolValue("isShareWantedReward"); }
	}

	protected override void OnInit()
	{
		_tableName = "share";
	}

	protected override void OnLoadUserData()
	{
		NotificationCenter.Default.Post(DataReload);
	}
}

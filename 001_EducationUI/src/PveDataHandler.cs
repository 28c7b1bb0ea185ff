using GameLib.Service;

/// <summary>
/// The player's PVE table "pve": {"main": {stageId}}; stage 0 before the first one. So
/// far only what the guide triggers read.
/// </summary>
public class PveDataHandler : DataHandler<PveDataHandler>
{
	public PveData PveUserData { get; private set; }

	protected override void OnInit()
	{
		_tableName = "pve";
		PveUserData = new PveData();
	}

	protected override void OnLoadUserData()
	{
		PveUserData = new PveData();
		PveUserData.ReloadData(_userData.dictionaryValue(Key.Main));
	}
}

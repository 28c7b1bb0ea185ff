using GameLib.Service;

/// <summary>
/// The player's PVE table "pve": {"main": {chapterId, stageId}}; stage 0 before the first one; and the
/// stages of pve.json, {"stage": {id: {id, name}}}. So far only what the guide triggers and the
/// pre-fight card read.
/// </summary>
public class PveDataHandler : DataHandler<PveDataHandler>
{
	public PveData PveUserData { get; private set; }

	protected override void OnInit()
	{
		_tableName = "pve";
		_configRelativeURL = "pve.json";
		PveUserData = new PveData();
	}

	public PveStageData getStageData(int stageId)
	{
		return new PveStageData(_config.dictionaryValue("stage").dictionaryValue(stageId.ToString()));
	}

	protected override void OnLoadUserData()
	{
		PveUserData = new PveData();
		PveUserData.ReloadData(_userData.dictionaryValue(Key.Main));
	}
}

using System.Collections.Generic;

/// <summary>
/// What the player takes into each battle mode, the "battlePrepare" table:
/// {"main": {modeType: {"props": [prop instance id, ...]}}}.
/// </summary>
public class BattlePrepareDataHandler : DataHandler<BattlePrepareDataHandler>
{
	protected override void OnInit()
	{
		_tableName = "battlePrepare";
	}

	/// <summary>
	/// Every battle mode of the table takes each prop the player holds that it has not equipped yet.
	/// </summary>
	public void EquipPropInAllModeType()
	{
		Dictionary<string, object> modes = _userData == null ? null : _userData.dictionaryValue("main");
		if (modes == null)
			return;
		PropInstanceData[] held = DataHandler<PropDataHandler>.Instance.GetInstanceDatas(x => true);
		foreach (KeyValuePair<string, object> kvp in modes)
		{
			Dictionary<string, object> mode = kvp.Value.toDictionary();
			List<object> props = mode.listValue("props", new List<object>());
			foreach (PropInstanceData prop in held)
			{
				if (!props.Exists(x => x.toInt() == prop.id))
					props.Add((long)prop.id);
			}
			mode["props"] = props;
		}
		SaveUserData();
	}
}

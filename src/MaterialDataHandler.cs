using System.Collections.Generic;

/// <summary>
/// The materials (material.json): {"config": {id: {id, costId: the cost of one unit}}}; and the
/// player's "material" table: {"main": {id: {id, count}}}.
/// </summary>
public class MaterialDataHandler : DataHandler<MaterialDataHandler>
{
	public ExtendDictionary<int, MaterialData> materialDatas { get; private set; }

	protected override void OnInit()
	{
		materialDatas = new ExtendDictionary<int, MaterialData>();
		_configRelativeURL = "material.json";
		_tableName = "material";
	}

	protected override void OnLoadUserData()
	{
		foreach (KeyValuePair<string, object> kvp in _userData.dictionaryValue("main") ?? new Dictionary<string, object>())
		{
			MaterialData data = GetCacheData(kvp.Key.toInt());
			if (data == null)
			{
				data = new MaterialData();
				materialDatas[kvp.Key.toInt()] = data;
			}
			data.ReloadData(kvp.Value.toDictionary());
		}
	}

	public MaterialData GetCacheData(int materialId)
	{
		return materialDatas.objectValue(materialId);
	}

	public int GetMaterialCostId(int materialId)
	{
		return _config.dictionaryValue("config").dictionaryValue(materialId.toString()).intValue("costId");
	}
}

using System.Collections.Generic;
using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// The equipment of one kind sold in the battle shop, config {"config": {id: {id, costId, grade,
/// durability}}}, and its purchase: at the battle shop's price for its grade, a player who can't
/// pay gets the shortage's code and nothing is sent; the answer posts the kind's result. The pieces
/// of the kind that the player holds are the kind's table (the module's name in lower case):
/// {"main": {instanceId: {id, configId}}}; its change posts the module's name +
/// "DataReloadListNotification".
/// </summary>
public class EquipmentDataHandler<T> : DataHandler<T> where T : EquipmentDataHandler<T>, new()
{
	private readonly Dictionary<int, EquipmentData> _equipmentDatas = new Dictionary<int, EquipmentData>();

	private EquipmentType _type;

	private BattleShopType _shopType;

	private string _module;

	/// <summary>
	/// The kind's config file, its type and shop, and its server module: Weapon or Armor, whose
	/// action is "buy" + module, its param module's name + "Id" and its result "Buy" + module + "Result".
	/// </summary>
	protected void SetKind(string configRelativeURL, EquipmentType type, BattleShopType shopType, string module)
	{
		_configRelativeURL = configRelativeURL;
		_tableName = module.ToLower();
		_type = type;
		_shopType = shopType;
		_module = module;
	}

	protected override void OnLoadConfig()
	{
		_equipmentDatas.Clear();
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config"))
		{
			EquipmentData data = new EquipmentData();
			data.ReloadConfig(kvp.Value.toDictionary(), _type);
			_equipmentDatas[kvp.Key.toInt()] = data;
		}
	}

	protected override void OnLoadUserData()
	{
		NotificationCenter.Default.Post(_module + "DataReloadListNotification");
	}

	public EquipmentData GetConfigData(int id)
	{
		EquipmentData data;
		_equipmentDatas.TryGetValue(id, out data);
		return data;
	}

	public List<EquipmentData> GetConfigDatasList()
	{
		return _equipmentDatas.getValuesList();
	}

	/// <summary>
	/// The pieces held that are better (of a higher grade) than the one of that instance id (0:
	/// none).
	/// </summary>
	public List<int> GetBetterInstanceIds(int instanceId)
	{
		int grade = GetInstanceGrade(instanceId);
		List<int> ids = new List<string>(_userData.dictionaryValue("main", new Dictionary<string, object>()).Keys).ConvertAll(x => x.toInt());
		return ids.FindAll(x => GetInstanceGrade(x) > grade);
	}

	private int GetInstanceGrade(int instanceId)
	{
		EquipmentData data = GetConfigData(_userData.dictionaryValue("main").dictionaryValue(instanceId.toString()).intValue("configId"));
		return data == null ? 0 : data.grade;
	}

	protected ServerErrorCode WebBuy(int id)
	{
		EquipmentData data = GetConfigData(id);
		List<object> cost = ConfigHandler<CostDataHandler>.Instance.GetCostConfig(data.costId);
		cost.dictionaryValue(0)["count"] = DataHandler<BattleShopDataHandler>.Instance.GetCostCount(_shopType, data.grade);
		ServerErrorCode errCode = ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(cost);
		if (errCode != ServerErrorCode.NO_ERROR)
		{
			return errCode;
		}
		WebSocketRequest request = new WebSocketRequest(_module, "buy" + _module, OnWebBuy);
		request.SetParams(_module.ToLower() + "Id", id);
		request.RequestStart();
		return ServerErrorCode.NO_ERROR;
	}

	private void OnWebBuy(HTTPRequest request, HTTPMessage response)
	{
		if (response.ErrorCode == ServerErrorCode.NO_ERROR)
		{
			ConfigHandler<ModuleManager>.Instance.SetObjects(response.Data.toDictionary().dictionaryValue("changeObject"));
		}
		NotificationCenter.Default.Post("Buy" + _module + "Result", request, response);
	}
}

using System.Collections.Generic;
using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// The armors sold in the battle shop (armor.json): {"config": {id: {id, costId, grade, durability}}}.
/// </summary>
public class ArmorDataHandler : DataHandler<ArmorDataHandler>
{
	private readonly Dictionary<int, ArmorData> _armorDatas = new Dictionary<int, ArmorData>();

	protected override void OnInit()
	{
		_configRelativeURL = "armor.json";
	}

	protected override void OnLoadConfig()
	{
		_armorDatas.Clear();
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config"))
		{
			ArmorData data = new ArmorData();
			data.ReloadConfig(kvp.Value.toDictionary());
			_armorDatas[kvp.Key.toInt()] = data;
		}
	}

	public ArmorData GetConfigData(int id)
	{
		ArmorData data;
		_armorDatas.TryGetValue(id, out data);
		return data;
	}

	public List<ArmorData> GetConfigDatasList()
	{
		return _armorDatas.getValuesList();
	}

	/// <summary>
	/// Buys the armor at the battle shop's price for its grade (Armor/buyArmor); a player who
	/// can't pay gets the shortage's code and nothing is sent. The answer posts BuyArmorResult.
	/// </summary>
	public ServerErrorCode WebBuyArmor(int armorId)
	{
		ArmorData data = GetConfigData(armorId);
		List<object> cost = ConfigHandler<CostDataHandler>.Instance.GetCostConfig(data.costId);
		cost.dictionaryValue(0)["count"] = DataHandler<BattleShopDataHandler>.Instance.GetCostCount(BattleShopType.Armor, data.grade);
		ServerErrorCode errCode = ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(cost);
		if (errCode != ServerErrorCode.NO_ERROR)
		{
			return errCode;
		}
		WebSocketRequest request = new WebSocketRequest("Armor", "buyArmor", OnWebBuyArmor);
		request.SetParams("armorId", armorId);
		request.RequestStart();
		return ServerErrorCode.NO_ERROR;
	}

	private void OnWebBuyArmor(HTTPRequest request, HTTPMessage response)
	{
		if (response.ErrorCode == ServerErrorCode.NO_ERROR)
		{
			ConfigHandler<ModuleManager>.Instance.SetObjects(response.Data.toDictionary().dictionaryValue("changeObject"));
		}
		NotificationCenter.Default.Post("BuyArmorResult", request, response);
	}
}

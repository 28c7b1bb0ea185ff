using System.Collections.Generic;
using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// The weapons sold in the battle shop (weapon.json): {"config": {id: {id, costId, grade, durability}}}.
/// </summary>
public class WeaponDataHandler : DataHandler<WeaponDataHandler>
{
	private readonly Dictionary<int, WeaponData> _weaponDatas = new Dictionary<int, WeaponData>();

	protected override void OnInit()
	{
		_configRelativeURL = "weapon.json";
	}

	protected override void OnLoadConfig()
	{
		_weaponDatas.Clear();
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config"))
		{
			WeaponData data = new WeaponData();
			data.ReloadConfig(kvp.Value.toDictionary());
			_weaponDatas[kvp.Key.toInt()] = data;
		}
	}

	public WeaponData GetConfigData(int id)
	{
		WeaponData data;
		_weaponDatas.TryGetValue(id, out data);
		return data;
	}

	public List<WeaponData> GetConfigDatasList()
	{
		return _weaponDatas.getValuesList();
	}

	/// <summary>
	/// Buys the weapon at the battle shop's price for its grade (Weapon/buyWeapon); a player who
	/// can't pay gets the shortage's code and nothing is sent. The answer posts BuyWeaponResult.
	/// </summary>
	public ServerErrorCode WebBuyWeapon(int weaponId)
	{
		WeaponData data = GetConfigData(weaponId);
		List<object> cost = ConfigHandler<CostDataHandler>.Instance.GetCostConfig(data.costId);
		cost.dictionaryValue(0)["count"] = DataHandler<BattleShopDataHandler>.Instance.GetCostCount(BattleShopType.Weapon, data.grade);
		ServerErrorCode errCode = ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(cost);
		if (errCode != ServerErrorCode.NO_ERROR)
		{
			return errCode;
		}
		WebSocketRequest request = new WebSocketRequest("Weapon", "buyWeapon", OnWebBuyWeapon);
		request.SetParams("weaponId", weaponId);
		request.RequestStart();
		return ServerErrorCode.NO_ERROR;
	}

	private void OnWebBuyWeapon(HTTPRequest request, HTTPMessage response)
	{
		if (response.ErrorCode == ServerErrorCode.NO_ERROR)
		{
			ConfigHandler<ModuleManager>.Instance.SetObjects(response.Data.toDictionary().dictionaryValue("changeObject"));
		}
		NotificationCenter.Default.Post("BuyWeaponResult", request, response);
	}
}

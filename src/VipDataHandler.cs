using System.Collections.Generic;
using GameLib.Service;

/// <summary>
/// The player's VIP state, the "vip" table: {"main": {id: {id, isVip, expireTime}}}, with the
/// config vip.json. An id the table lacks is no VIP.
/// </summary>
public class VipDataHandler : DataHandler<VipDataHandler>
{
	private readonly Dictionary<int, VipData> _vipDatas = new Dictionary<int, VipData>();

	private readonly VipScoreData _vipScoreData = new VipScoreData();

	protected override void OnInit()
	{
		_configRelativeURL = "vip.json";
		_tableName = "vip";
	}

	protected override void OnLoadUserData()
	{
		_vipDatas.Clear();
		foreach (KeyValuePair<string, object> kvp in _userData.dictionaryValue(Key.Main, new Dictionary<string, object>()))
		{
			GetCacheData(kvp.Key.toInt()).ReloadData(kvp.Value.toDictionary());
		}
	}

	public VipScoreData GetVipScoreData()
	{
		return _vipScoreData;
	}

	public VipData GetCacheData(int id)
	{
		VipData data;
		if (!_vipDatas.TryGetValue(id, out data))
		{
			data = new VipData();
			data.ReloadConfig(_config.dictionaryValue("config", new Dictionary<string, object>()).dictionaryValue(id.toString(), new Dictionary<string, object>()));
			data.ReloadData(null);
			_vipDatas[id] = data;
		}
		return data;
	}
}

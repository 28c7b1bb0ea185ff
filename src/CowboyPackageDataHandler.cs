using System.Collections.Generic;
using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// The character packs: config cowboyPackage.json, the player's "cowboyPackage" table
/// {"main": {id: {id, count}}}. Buying a pack and opening one go to the server's CowboyPackage
/// module; each answer's changeObject is applied and, on success, its result is posted with the
/// request and the answer.
/// </summary>
public class CowboyPackageDataHandler : DataHandler<CowboyPackageDataHandler>
{
	public const string WebSocketModuleCowboyPackage = "CowboyPackage";
	public const string WebSocketActionBuy = "buy";
	public const string WebSocketActionUse = "use";

	public const string DataReload = "CowboyPackageDataReload";
	public const string BuyResult = "CowboyPackageBuyResult";
	public const string UseResult = "CowboyPackageUseResult";

	public readonly Dictionary<int, CowboyPackageData> cowboyPackageDatas = new Dictionary<int, CowboyPackageData>();

	protected override void OnInit()
	{
		_configRelativeURL = "cowboyPackage.json";
		_tableName = "cowboyPackage";
	}

	protected override void OnLoadConfig()
	{
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config") ?? new Dictionary<string, object>())
		{
			CowboyPackageData data = new CowboyPackageData();
			data.ReloadConfig(kvp.Value.toDictionary());
			data.ReloadData(null);
			cowboyPackageDatas[data.id] = data;
		}
	}

	protected override void OnLoadUserData()
	{
		Dictionary<string, object> main = _userData.dictionaryValue("main") ?? new Dictionary<string, object>();
		foreach (CowboyPackageData data in cowboyPackageDatas.Values)
		{
			data.ReloadData(main.dictionaryValue(data.id.toString()));
		}
		NotificationCenter.Default.Post(DataReload);
	}

	public CowboyPackageData GetCacheData(int id)
	{
		return cowboyPackageDatas.objectValue(id);
	}

	public bool HasCowboyPackage()
	{
		foreach (CowboyPackageData data in cowboyPackageDatas.Values)
		{
			if (data.Count > 0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Buys one pack at its cost; use tells the buy result's listeners to open it at once.
	/// </summary>
	public ServerErrorCode WebBuy(int id, bool use)
	{
		ServerErrorCode code = ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(GetCacheData(id).costId);
		if (code != ServerErrorCode.NO_ERROR)
		{
			return code;
		}
		WebSocketRequest request = new WebSocketRequest(WebSocketModuleCowboyPackage, WebSocketActionBuy, OnWebBuy);
		request.SetParams("cowboyPackageId", id);
		request.userData = use;
		request.RequestStart();
		return ServerErrorCode.NO_ERROR;
	}

	public void WebUse(int id)
	{
		WebSocketRequest request = new WebSocketRequest(WebSocketModuleCowboyPackage, WebSocketActionUse, OnWebUse);
		request.SetParams("cowboyPackageId", id);
		request.RequestStart();
	}

	private void OnWebBuy(HTTPRequest request, HTTPMessage response)
	{
		if (SetChangeObject(response))
		{
			NotificationCenter.Default.Post(BuyResult, request, response);
		}
	}

	private void OnWebUse(HTTPRequest request, HTTPMessage response)
	{
		if (SetChangeObject(response))
		{
			NotificationCenter.Default.Post(UseResult, request, response);
		}
	}

	private bool SetChangeObject(HTTPMessage response)
	{
		if (response.ErrorCode != ServerErrorCode.NO_ERROR)
		{
			return false;
		}
		ModuleManager.Instance.SetObjects(response.Data.toDictionary().dictionaryValue("changeObject"));
		return true;
	}
}

/*
 * Builds one ItemData per item.json config entry, merging in the player's saved row under the same
 * key from the "main" section of user data. Count checks delegate to that ItemData. SetCacheData
 * applies partial server updates in place, writes each item's Data back into the stored user data,
 * and posts ItemNotification.DataReload for each item. WebUse runs local checks and then sends a
 * "useItem" WebSocket request. OnWebUse applies the returned changes and posts
 * ItemNotification.UseResult.
 */
using System.Collections.Generic;
using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// Names under which item events are posted through NotificationCenter.Default.
/// </summary>
public class ItemNotification
{
	public const string DataReload = "ItemDataReload";
	public const string UseResult = "ItemUseResult";
}

sealed class ItemDataHandler : DataHandler<ItemDataHandler>
{
	public const string WebSocketModuleItem = "Item";
	public const string WebSocketActionUse = "useItem";

	public ItemDataHandler()
	{
		_items = new Dictionary<string, ItemData>();

		_configRelativeURL = "item.json";
		_tableName = "item";

		LoadConfig();
	}

	/// <summary>
	/// Keys are the config keys as strings. Integer ids are converted with toString before lookup.
	/// </summary>
	Dictionary<string, ItemData> _items;
	public Dictionary<string, ItemData> Items { get { return _items; } }

    /// <summary>
    /// 清空缓存数据
    /// </summary>
	public override void CleanCacheData()
	{
		_items.Clear();
		// Also clears the "item" type entries that ObjectDataHandler holds.
		ConfigHandler<ObjectDataHandler>.Instance.CleanDataByType("item");
	}

	protected override void OnLoadUserData()
	{
		_items.Clear();
		Dictionary<string, object> config = DictionaryConvert.dictionaryValue(_config, "config");
		Dictionary<string, object> main = DictionaryConvert.dictionaryValue(_userData, "main");
		// Every config entry gets an ItemData, even when the player has no saved row for it.
		foreach (KeyValuePair<string, object> kvp in config)
		{
			ItemData item = new ItemData();
			item.ReloadConfig(kvp.Value.toDictionary());
			item.ReloadData(DictionaryConvert.dictionaryValue(main, kvp.Key));
			_items.Add(kvp.Key, item);
		}
	}

	public ItemData GetCacheData(int itemId)
	{
		// Converts the int id to a string to match the dictionary keys.
		return DictionaryConvert.objectValue(_items, itemId.toString());
	}

	/// <summary>
	/// 获取道具数量通过道具ID
	/// </summary>
	/// <param name="itemId">道具ID</param>
	/// <returns>道具数量</returns>
	public int GetItemCount(int itemId)
	{
		ItemData item = GetCacheData(itemId);
		return item.Count;
	}

	/// <summary>
	/// 检测道具数量是否足够
	/// </summary>
	/// <param name="itemId">道具ID</param>
	/// <param name="cost">所需数量</param>
	/// <returns>是否足够</returns>
	public bool CheckEnough(int itemId, int cost)
	{
		return GetCacheData(itemId).CheckEnough(cost);
	}

	/// <summary>
	/// 检测道具数量是否足够
	/// </summary>
	/// <param name="itemId">道具ID</param>
	/// <param name="cost">所需数量</param>
	/// <returns>返回不足的具体数量</returns>
	public int CheckEnoughCount(int itemId, int cost)
	{
		return GetCacheData(itemId).CheckEnoughCount(cost);
	}

	public override void SetCacheData(object userData, bool saveData = true)
	{
		Dictionary<string, object> userDataDic = userData.toDictionary();
		// An empty update returns before anything is changed or saved.
		if (userDataDic.isEmpty())
		{
			return;
		}
		Dictionary<string, object> main = DictionaryConvert.dictionaryValue(userDataDic, "main");
		// The stored user data that SaveUserData writes out. The loop below keeps it in step with
		// the cached items.
		Dictionary<string, object> mainInData = DictionaryConvert.dictionaryValue(_userData, "main");
		foreach (KeyValuePair<string, object> kvp in main)
		{
			string key = kvp.Key;
			Dictionary<string, object> value = kvp.Value.toDictionary();
			// The existing cached ItemData is updated in place, so references held elsewhere see
			// the new values.
			ItemData item = GetCacheData(key.toInt());
			item.ReloadData(value);
			// Copies the merged item state back, so that a save persists it rather than the old
			// row.
			mainInData[key] = item.Data;
			NotificationCenter.Default.Post(ItemNotification.DataReload, null, item);
		}
		if (saveData)
		{
			SaveUserData();
		}
	}

	/// <summary>
	/// Checks run in order: manto activation, item count, then the speed-up requirement. The first
	/// failure is returned and no request is sent. NO_ERROR only means the request started; the
	/// outcome arrives in OnWebUse.
	/// </summary>
	public ServerErrorCode WebUse(int itemId, int mantoId)
	{
		MantoData manto = DataHandler<MantoDataHandler>.Instance.GetCacheData(mantoId);
		if (manto.Status != MantoStatus.Activate)
		{
			return ServerErrorCode.UNLOCK_NOT_FINISH;
		}
		ItemData item = GetCacheData(itemId);
		if (item == null || item.Count == 0)
		{
			return ServerErrorCode.ITEM_NOT_ENOUGH;
		}
		// Speed-up effects also need a foreman bound to this manto whose EffectTime is non-zero.
		if (item.AbilityData.Effect.Equals("speedGoldLine") || item.AbilityData.Effect.Equals("speedOreLine"))
		{
			ForemanData foremanData = DataHandler<ForemanDataHandler>.Instance.GetForemanByMantoId(mantoId);
			if (foremanData == null || foremanData.EffectTime == 0)
			{
				return ServerErrorCode.ITEM_CANNOT_SPEEDUP;
			}
		}
		WebSocketRequest request = new WebSocketRequest(WebSocketModuleItem, WebSocketActionUse, OnWebUse);
		request.SetParams("itemId", itemId);
		request.SetParams("mantoId", mantoId);
		request.RequestStart();
		return ServerErrorCode.NO_ERROR;
	}

	void OnWebUse(HTTPRequest request, HTTPMessage response)
	{
		// Changes are applied only on success. UseResult is posted for every response, so
		// listeners also see failures.
		if (response.ErrorCode == ServerErrorCode.NO_ERROR)
		{
			Dictionary<string, object> changeObject = DictionaryConvert.dictionaryValue(response.Data.toDictionary(), "changeObject");
			ConfigHandler<ModuleManager>.Instance.SetObjects(changeObject);
		}
		NotificationCenter.Default.Post(ItemNotification.UseResult, request, response); 
	}
}

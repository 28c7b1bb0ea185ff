/*
 * Keeps prop configuration from prop.json, merged with the "battleProp" data, in a dictionary
 * keyed by prop id. It also keeps the player's prop instances, taken from the "main" section of
 * user data, in a dictionary keyed by instance id. LoadCacheData is the single path that creates
 * or refreshes an instance, and both the full user-data load and incremental SetCacheData updates
 * use it. WebBuyProp prices the purchase locally, checks the player can afford it, then sends a
 * "buyProp" WebSocket request. OnWebBuyProp applies the returned changes, re-equips props across
 * modes and posts the result.
 */
using System;
using System.Collections.Generic;
using GameHTTP;
using GameLib.NotificationCenter;

public class PropNotification
{
    public const string DataReload = "PropDataReload";
    public const string BuyPropResult = "BuyPropResult";
}

sealed class PropDataHandler : DataHandler<PropDataHandler>
{
    public const string WebSocketModuleProp = "Prop";
    public const string WebSocketActionBuyProp = "buyProp";

    /// <summary>
    /// Config rows keyed by prop id. Instance data lives separately in the next field, keyed by
    /// instance id.
    /// </summary>
    private Dictionary<int, PropData> _propDatas;
    private Dictionary<int, PropInstanceData> _propInstanceDatas;
    public Dictionary<string, object> BattlePropConfig;

    public PropDataHandler()
    {
        _propDatas = new Dictionary<int, PropData>();
        _propInstanceDatas = new Dictionary<int, PropInstanceData>();

        _configRelativeURL = "prop.json";
        _tableName = "prop";

        // Must be read before LoadConfig, because OnLoadConfig passes each prop's battle entry
        // into its PropData.
        BattlePropConfig = SingletonData<DataUtils>.Instance.getDictionaryData("battleProp");

        LoadConfig();
    }

    protected override void OnLoadConfig()
    {
        _propDatas.Clear();
        Dictionary<string, object> config = DictionaryConvert.dictionaryValue(_config, "config");
        foreach (KeyValuePair<string, object> kvp in config)
        {
            // The battle config for a prop is looked up with the same string key as its config
            // row.
            Dictionary<string, object> conf = DictionaryConvert.dictionaryValue(BattlePropConfig, kvp.Key);
            // Indexer assignment, so a repeated id overwrites the earlier entry instead of
            // throwing.
            _propDatas[kvp.Key.toInt()] = new PropData(kvp.Value.toDictionary(), conf);
        }
    }

    protected override void OnLoadUserData()
    {
        _propInstanceDatas.Clear();
        Dictionary<string, object> main = DictionaryConvert.dictionaryValue(_userData, "main");
        foreach (KeyValuePair<string, object> kvp in main)
        {
            LoadCacheData(kvp);
        }
    }

    /// <summary>
    /// Reuses an existing instance object when there is one, so references held elsewhere see the
    /// refresh. Otherwise it creates and registers a new one. The instance is returned so
    /// SetCacheData can store its Data and post it.
    /// </summary>
    PropInstanceData LoadCacheData(KeyValuePair<string, object> kvp)
    {
        int key = kvp.Key.toInt();
        PropInstanceData value = GetCacheData(key);
        if (value == null)
        {
            value = new PropInstanceData();
            _propInstanceDatas[key] = value;
        }
        value.ReloadData(kvp.Value.toDictionary());

        return value;
    }

    public PropData[] GetConfigDatas()
    {
        return DictionaryConvert.getValues(_propDatas);
    }

    public List<PropData> GetConfigDatasList()
    {
        return DictionaryConvert.getValuesList(_propDatas);
    }
    /// <summary>
    ///  根据道具ID获取道具的配置数据
    /// </summary>
    /// <param name="propId">道具配置ID</param>
    /// <returns>道具配置数据</returns>
    public PropData GetConfigData(int propId)
    {
        return DictionaryConvert.objectValue(_propDatas, propId);
    }

    /// <summary>
    /// 根据匹配条件获取道具实例数据
    /// </summary>
    /// <param name="match">匹配条件</param>
    /// <returns>匹配条件下的道具实例数据</returns>
    public PropInstanceData[] GetInstanceDatas(Predicate<PropInstanceData> match)
    {
        // Filters a list of the current instances and returns the matches as a new array.
        return DictionaryConvert.getValuesList(_propInstanceDatas).FindAll(match).ToArray();
    }

    /// <summary>
    /// 获取道具实例数据通过道具ID
    /// </summary>
    /// <param name="instanceId">道具实例ID</param>
    /// <returns>道具实例数据</returns>
    public PropInstanceData GetCacheData(int instanceId)
    {
        return DictionaryConvert.objectValue(_propInstanceDatas, instanceId);
    }

    public PropData GetConfigDataByInstanceId(int instanceId)
    {
        PropInstanceData instanceData = GetCacheData(instanceId);
        // Resolves the instance to its configId, then to that config row.
        return GetConfigData(instanceData.configId);
    }

    public ServerErrorCode WebBuyProp(int propId, int count = 1)
    {
        PropData data = GetConfigData(propId);
        List<object> cost = ConfigHandler<CostDataHandler>.Instance.GetCostConfig(data.costId);
        // Replaces the count in the first cost entry with the shop price for the prop's grade,
        // writing into the list that GetCostConfig returned.
        Dictionary<string, object> firstCost = cost.dictionaryValue(0);
        firstCost["count"] = DataHandler<BattleShopDataHandler>.Instance.GetCostCount(BattleShopType.Prop, data.grade);

        // The affordability check uses that shop price. The count argument is only passed on to
        // the server.
        ServerErrorCode errCode = ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(cost);
        if (errCode != ServerErrorCode.NO_ERROR)
        {
            return errCode;
        }

        WebSocketRequest request = new WebSocketRequest(WebSocketModuleProp, WebSocketActionBuyProp, OnWebBuyProp);
        request.SetParams("propId", propId);
        request.SetParams("count", count);
        request.RequestStart();
        return ServerErrorCode.NO_ERROR;
    }

    void OnWebBuyProp(HTTPRequest request, HTTPMessage response)
    {
        if (response.ErrorCode == ServerErrorCode.NO_ERROR)
        {
            Dictionary<string, object> changeObject = DictionaryConvert.dictionaryValue(response.Data.toDictionary(), "changeObject");
            ConfigHandler<ModuleManager>.Instance.SetObjects(changeObject);
        }
        // Runs whether or not the purchase succeeded, and before listeners receive BuyPropResult.
        DataHandler<BattlePrepareDataHandler>.Instance.EquipPropInAllModeType();
        NotificationCenter.Default.Post(PropNotification.BuyPropResult, request, response); 
    }

    /// <summary>
    /// 设置道具缓存数据
    /// </summary>
    /// <param name="userData">道具数据</param>
    /// <param name="saveData">是否保存存档</param>
    public override void SetCacheData(object userData, bool saveData = true)
    {
        Dictionary<string, object> userDataDic = userData.toDictionary();
        if (userDataDic.isEmpty())
        {
            return;
        }
        object valueObj;
        // maxId is copied across whenever the update carries it, even if there is no "main"
        // section.
        if (userDataDic.TryGetValue("maxId", out valueObj)) _userData["maxId"] = valueObj;
        
        Dictionary<string, object> main = DictionaryConvert.dictionaryValue(userDataDic, "main");
        Dictionary<string, object> mainInData = DictionaryConvert.dictionaryValue(_userData, "main");
        // An update with no "main" section changes only maxId and can still be saved.
        if (main != null)
        {
            foreach (KeyValuePair<string, object> kvp in main)
            {
                PropInstanceData value = LoadCacheData(kvp);
                // Writes the refreshed instance back into the stored user data, so the save
                // includes it.
                mainInData[kvp.Key] = value.Data;
                NotificationCenter.Default.Post(PropNotification.DataReload, null, value);
            }
        }
        if (saveData)
        {
            SaveUserData();
        }
    }
}

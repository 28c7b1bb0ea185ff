/*
 * Keeps an in-memory BountyData for each bounty in bounty.json and keeps it in step with the
 * user's stored bounty records. On user data load, each configured bounty gets its config and the
 * saved record under the same key. Server updates go through SetCacheData, which reloads the
 * affected bounties, writes their data back into the stored map and posts a reload notice per
 * bounty. Collecting a reward sends a websocket request whose handler applies changed objects and
 * posts the result.
 */
using System.Collections.Generic;
using GameLib.Service;
using GameLib.NotificationCenter;
using GameHTTP;

public class BountyDataHandler : DataHandler<BountyDataHandler>
{
    public const string WebSocketModuleBounty = "Bounty";
    public const string WebSocketActionCollect = "collect";

    private Dictionary<string, BountyData> _bountyData;

    public BountyDataHandler()
    {
        _bountyData = new Dictionary<string, BountyData>();
        _configRelativeURL = "bounty.json";
        _tableName = "bounty";

        LoadConfig();
    }

    protected override void OnLoadUserData()
    {
        // Cleared first so a reload never meets a duplicate key in Add.
        _bountyData.Clear();

        var config = DictionaryConvert.dictionaryValue<string, object>(_config, Key.Config);

        var userData = DictionaryConvert.dictionaryValue<string, object>(_userData, Key.Main);
        foreach (var item in config)
        {
            var newData = new BountyData();
            _bountyData.Add(item.Key, newData);

            newData.ReloadConfig(ObjectConvert.toDictionary(item.Value));
            // Entries are driven by the config, so a saved record whose key is not in the config
            // is not loaded.
            newData.ReloadData(DictionaryConvert.dictionaryValue<string, object>(userData, item.Key));
        }
    }

    public BountyData GetCacheData(int bountyId)
    {
        return DictionaryConvert.objectValue<string, BountyData>(_bountyData, bountyId.ToString());
    }

    public BountyStatus GetBountyStatus(int bountyId)
    {
        var data = GetCacheData(bountyId);
        return data.Status;
    }

    public override void SetCacheData(System.Object userData, bool saveData = true)
    {
        var resultMap = userData.toDictionary();
        if (DictionaryConvert.isEmpty(resultMap))
        {
            return;
        }

        var updata = DictionaryConvert.dictionaryValue<string, object>(resultMap, Key.Main);
        var original = DictionaryConvert.dictionaryValue<string, object>(_userData, Key.Main);
        foreach (var item in updata)
        {
            var objectId = item.Key;
            var data = item.Value.toDictionary();
            var dataObject = GetCacheData(objectId.toInt());
            dataObject.ReloadData(data);

            // Writes the reloaded object's data back into the stored map so a later save keeps it.
            original[objectId] = dataObject.Data;

            NotificationCenter.Default.Post(BountyNotification.DataReload, dataObject: dataObject);
        }

        SingletonData<NotificationManager>.Instance.ScheduleBountyUnlock();

        if (saveData)
        {
            SaveUserData();
        }
    }

    public ServerErrorCode WebCollect(int bountyId)
    {
        BountyData data = GetCacheData(bountyId);
        // Only bounties in Achieve status may be collected; others are refused locally and no
        // request is sent.
        if (data.Status != BountyStatus.Achieve)
        {
            return ServerErrorCode.BOUNTY_NOT_FINISH;
        }

        var request = new WebSocketRequest(WebSocketModuleBounty, WebSocketActionCollect, WebCollectHandler);
        request.SetParams(Key.BountyId, bountyId);
        request.RequestStart();

        return ServerErrorCode.NO_ERROR;
    }

    private void WebCollectHandler(HTTPRequest request, HTTPMessage response)
    {
        if (response.ErrorCode == ServerErrorCode.NO_ERROR)
        {
            var data = response.Data.toDictionary();
            var changedData = DictionaryConvert.dictionaryValue<string, System.Object>(data, Key.ChangeObject);
            ModuleManager.Instance.SetObjects(changedData);
        }

        // Posted whether or not the request succeeded, carrying the request and response for
        // listeners to inspect.
        NotificationCenter.Default.Post(BountyNotification.CollectResult, request, response);
    }
}

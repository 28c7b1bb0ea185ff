/*
 * Tracks chest types from chest.json and the user's chest slots, and sends the chest unlock, open
 * and speed-up requests. Config load builds a ChestData per configured chest, each given the
 * shared daily ad speed-up limit; user data load builds a ChestSlotData per stored slot and reads
 * the open count. Server updates reach SetCacheData, which merges the sequence, replaces the open
 * count and reloads changed slots. Each Web method checks the slot locally and returns an error
 * code without sending anything if a check fails; otherwise its handler later applies changed
 * objects and posts a result notification.
 */
using System.Collections.Generic;
using GameLib.Service;
using GameLib.NotificationCenter;
using GameHTTP;

/// <summary>
/// String ids for the two chest kinds.
/// </summary>
public class ChestType
{
    public const string silver = "silverChest";
    public const string gold = "goldChest";
}

public class ChestDataHandler : DataHandler<ChestDataHandler>
{
    public const string WebSocketModuleChest = "Chest";
    public const string WebSocketActionUnlockChest = "unlockChest";
    public const string WebSocketActionOpenChest = "openChest";
    public const string WebSocketActionSpeedUpChestUnlockByType = "speedUpChestUnlockByType";

    private Dictionary<string, ChestData> _chestDatas;
    private Dictionary<string, ChestSlotData> _chestSlotDatas;
    /// <summary>
    /// Count read from user data and replaced whenever an update carries one.
    /// </summary>
    private int openCount;

    public ChestDataHandler()
    {
        _chestDatas = new Dictionary<string, ChestData>();
        _chestSlotDatas = new Dictionary<string, ChestSlotData>();
        _configRelativeURL = "chest.json";
        _tableName = "chest";

        LoadConfig();
    }

    public List<ChestSlotData> ChestSlotDatas
    {
        get
        {
            return DictionaryConvert.getValuesList(_chestSlotDatas);
        }
    }

    protected override void OnLoadConfig()
    {
        _chestDatas.Clear();

        var config = DictionaryConvert.dictionaryValue<string, object>(_config, Key.Config);
        // Read once and handed to every ChestData, so all chests share the same daily ad speed-up
        // limit.
        int dailyViewAdSpeedUpLimit = DictionaryConvert.intValue<string, object>(_config, Key.DailyViewAdSpeedUpLimit);

        foreach (var item in config)
        {
            var data = ObjectConvert.toDictionary(item.Value);
            var newData = new ChestData();

            newData.ReloadConfig(data, dailyViewAdSpeedUpLimit);
            _chestDatas.Add(item.Key, newData);
        }

    }

    /// <summary>
    /// Clears the slots and also removes chest-type entries from the shared object data, so both
    /// stores drop the chests together.
    /// </summary>
    public override void CleanCacheData()
    {
        _chestSlotDatas.Clear();

        ObjectDataHandler.Instance.CleanDataByType("chest");
    }

    protected override void OnLoadUserData()
    {
        _chestSlotDatas.Clear();

        var userData = DictionaryConvert.dictionaryValue<string, object>(_userData, Key.Main);
        // The open count sits beside the Main slot map in the user data, not inside it.
        openCount = DictionaryConvert.objectValue<string, object>(_userData, Key.OpenCount).toInt();
        foreach (var item in userData)
        {
            var data = ObjectConvert.toDictionary(item.Value);
            var newData = new ChestSlotData();

            newData.ReloadData(data);
            _chestSlotDatas.Add(item.Key, newData);
        }
    }

    public int GetOpenCount()
    {
        return openCount;
    }

    public Dictionary<string, object> GetSequenceConfig()
    {
        return DictionaryConvert.dictionaryValue<string, object>(_config, Key.Sequence);
    }

    public int GetNextSequenceId(int sequenceId)
    {
        var sequenceData = GetSequenceConfig();
        int loopStart = DictionaryConvert.intValue(sequenceData, Key.LoopStart);
        int loopEnd = DictionaryConvert.intValue(sequenceData, Key.LoopEnd);
        int end = DictionaryConvert.intValue(sequenceData, Key.End);

        // Looping ids advance up to loopEnd and then wrap to loopStart; ids outside the loop run
        // up to end and then also jump to loopStart. With loopStart 3, loopEnd 5 and end 8: 4
        // gives 5, 5 gives 3, 1 gives 2 and 8 gives 3.
        bool isLoop = loopStart <= sequenceId && sequenceId <= loopEnd;

        sequenceId += 1;
        if ((isLoop && sequenceId > loopEnd) || (!isLoop && sequenceId > end))
        {
            sequenceId = loopStart;
        }

        return sequenceId;
    }

    /// <summary>
    /// Lists the entries stored under this sequence id, as a string key, in the sequence config's
    /// List map.
    /// </summary>
    public List<System.Object> GetSequenceList(int sequenceId)
    {
        return DictionaryConvert.listValue(
                DictionaryConvert.dictionaryValue<string, object>(GetSequenceConfig(), Key.List),
                ObjectConvert.toString(sequenceId)
        );
    }

    public ChestData GetCacheData(int chestId)
    {
        return DictionaryConvert.objectValue<string, ChestData>(_chestDatas, chestId.ToString());
    }

    public ChestSlotData GetSlotData(int slotId)
    {
        return DictionaryConvert.objectValue<string, ChestSlotData>(_chestSlotDatas, slotId.ToString());
    }

    public ChestSlotData GetUnlockingSlotData()
    {
        ChestSlotData data = null;

        foreach (var item in _chestSlotDatas)
        {
            // A slot counts as busy when it is Unlocking or Free; the first such slot found is
            // returned, or null if there is none.
            if (item.Value.Status == ChestSlotStatus.Unlocking || item.Value.Status == ChestSlotStatus.Free)
            {
                data = item.Value;
                break;
            }
        }

        return data;
    }

    public bool CheckChestSlotIsFull()
    {
        var count = _chestSlotDatas.Count;
        var occupiedNum = 0;
        foreach (var item in _chestSlotDatas)
        {
            if (item.Value.Status != ChestSlotStatus.Empty)
            {
                occupiedNum++;
            }
        }

        // True when no slot is Empty; with no slots at all both counts are zero, so it also
        // reports full.
        return count == occupiedNum;
    }

    public override void SetCacheData(System.Object userData, bool saveData = true)
    {
        var resultMap = userData.toDictionary();
        if (DictionaryConvert.isEmpty(resultMap))
        {
            return;
        }

        System.Object sequenceData;
        // Sequence entries from the server are merged into the stored sequence map rather than
        // replacing it.
        if (resultMap.TryGetValue(Key.Sequence, out sequenceData))
        {
            var sequence = sequenceData.toDictionary();
            var internalSequence = DictionaryConvert.dictionaryValue(_userData, Key.Sequence);
            internalSequence.addEntriesFromDictionary(sequence);
        }

        System.Object openCountData;
        if (resultMap.TryGetValue(Key.OpenCount, out openCountData))
        {
            // Both the stored map and the cached count are updated so they agree.
            _userData[Key.OpenCount] = openCountData;
            openCount = openCountData.toInt();
        }

        var updata = DictionaryConvert.dictionaryValue<string, object>(resultMap, Key.Main);
        var original = DictionaryConvert.dictionaryValue<string, object>(_userData, Key.Main);

        // Slot updates are applied only when stored slots already exist; an update arriving before
        // any slot data is loaded is skipped here.
        if (!DictionaryConvert.isEmpty(original))
        {
            foreach (var item in updata)
            {
                var objectId = item.Key;
                var data = item.Value.toDictionary();
                // Each updated key is a slot id looked up in the cached slots.
                var dataObject = GetSlotData(objectId.toInt());
                dataObject.ReloadData(data);

                original[objectId] = dataObject.Data;

                NotificationCenter.Default.Post(ChestNotification.DataReload, dataObject: dataObject);
            }
        }

        // Chest unlock notifications are rescheduled after every non-empty update, even one
        // without slot changes.
        SingletonData<NotificationManager>.Instance.ScheduleChestUnlock();

        if (saveData)
        {
            SaveUserData();
        }
    }

    public ServerErrorCode WebUnlockChest(int slotId)
    {
        // Only one chest may unlock at a time, so any Unlocking or Free slot blocks a new unlock.
        if (GetUnlockingSlotData() != null)
        {
            return ServerErrorCode.CHEST_UNLOCKING;
        }

        ChestSlotData slotData = GetSlotData(slotId);
        // A config id of 0 marks a slot with no chest in it.
        if (slotData.ConfigId == 0)
        {
            return ServerErrorCode.CHEST_NOT_EXIST;
        }

        // A nonzero unlock time means this slot's unlock has already started.
        if (slotData.UnlockTime > 0)
        {
            return ServerErrorCode.CHEST_UNLOCKING;
        }

        var request = new WebSocketRequest(WebSocketModuleChest, WebSocketActionUnlockChest, WebUnlockChestHandler);
        request.SetParams(Key.SlotId, slotId);
        request.RequestStart();

        return ServerErrorCode.NO_ERROR;
    }

    private void WebUnlockChestHandler(HTTPRequest request, HTTPMessage response)
    {
        if (response.ErrorCode == ServerErrorCode.NO_ERROR)
        {
            var data = response.Data.toDictionary();
            var changedData = DictionaryConvert.dictionaryValue<string, System.Object>(data, Key.ChangeObject);
            ModuleManager.Instance.SetObjects(changedData);
        }

        NotificationCenter.Default.Post(ChestNotification.UnlockChestResult, request, response);
    }

    public ServerErrorCode WebOpenChest(int slotId)
    {
        var slotData = GetSlotData(slotId);
        if (slotData.ConfigId == 0)
        {
            return ServerErrorCode.CHEST_NOT_EXIST;
        }

        // Free chests open with no cost checks; for others, a chest whose unlock never started
        // must afford TotalUnlockCostData, and one with remaining unlock time must afford
        // UnlockCostDatas.
        if (!slotData.ChestData.IsFree)
        {
            if (slotData.UnlockTime == 0)
            {
                var errorCode = ObjectDataHandler.Instance.CheckEnough(slotData.TotalUnlockCostData);
                if (errorCode != ServerErrorCode.NO_ERROR)
                {
                    return errorCode;
                }
            }

            if (slotData.UnlockRemainingTime > 0)
            {
                var errorCode = ObjectDataHandler.Instance.CheckEnough(slotData.UnlockCostDatas);
                if (errorCode != ServerErrorCode.NO_ERROR)
                {
                    return errorCode;
                }
            }
        }


        var request = new WebSocketRequest(WebSocketModuleChest, WebSocketActionOpenChest, WebOpenChestHandler);
        request.SetParams(Key.SlotId, slotId);
        request.RequestStart();

        return ServerErrorCode.NO_ERROR;
    }

    private void WebOpenChestHandler(HTTPRequest request, HTTPMessage response)
    {
        if (response.ErrorCode == ServerErrorCode.NO_ERROR)
        {
            var data = response.Data.toDictionary();
            var changedData = DictionaryConvert.dictionaryValue<string, System.Object>(data, Key.ChangeObject);
            ModuleManager.Instance.SetObjects(changedData);
        }

        NotificationCenter.Default.Post(ChestNotification.OpenChestResult, request, response);
    }

    public ServerErrorCode WebSpeedUpUnlock(int slotId, string key)
    {
        var slotData = GetSlotData(slotId);
        if (slotData.ConfigId == 0)
        {
            return ServerErrorCode.CHEST_NOT_EXIST;
        }

        // Speeding up applies only to a slot whose unlock has started.
        if (slotData.UnlockTime == 0)
        {
            return ServerErrorCode.SLOT_CHEST_NOT_UNLOCKING;
        }

        var request = new WebSocketRequest(WebSocketModuleChest, WebSocketActionSpeedUpChestUnlockByType, WebSpeedUpUnlockHandler);
        request.SetParams(Key.SlotId, slotId);
        // The caller's key is sent as the speed-up type.
        request.SetParams(Key.SpeedUpType, key);
        request.RequestStart();

        return ServerErrorCode.NO_ERROR;
    }

    private void WebSpeedUpUnlockHandler(HTTPRequest request, HTTPMessage response)
    {

        if (response.ErrorCode == ServerErrorCode.NO_ERROR)
        {
            var data = response.Data.toDictionary();
            var changedData = DictionaryConvert.dictionaryValue<string, System.Object>(data, Key.ChangeObject);
            ModuleManager.Instance.SetObjects(changedData);
        }

        // Posted after every response, success or not.
        NotificationCenter.Default.Post(ChestNotification.SpeedUpUnlockResult, request, response);
    }
}

/*
 * Describes one chest slot from player data: which chest it holds, when it unlocks and its status.
 * It also provides two costs, built by scaling the common time cost config by the remaining unlock
 * time or by the full unlock time.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChestSlotData
{
    private int _id;

    private int _configId;

    private int _chestLevel;

    private int _unlockTime;

    private ChestData _chestData;

    private Dictionary<string, object> _data = new Dictionary<string, object>();

    public Dictionary<string, object> Data
    {
        get
        {
            return _data;
        }
    }

    public int Id
    {
        get
        {
            return _id;
        }
    }

    public int ConfigId
    {
        get
        {
            return _configId;
        }
    }

    public int ChestLevel
    {
        get
        {
            return _chestLevel;
        }
    }

    public int UnlockTime
    {
        get
        {
            return _unlockTime;
        }
    }

    public ChestData ChestData
    {
        get
        {
            return _chestData;
        }
    }

    public int UnlockRemainingTime
    {
        get
        {
            return _unlockTime - NTPManger.Instance.time;
        }
    }

    public ChestSlotStatus Status
    {
        get
        {
            // The checks run in order. configId 0 is Empty, unlockTime 0 is Locked and a passed
            // unlock time is Open. Only a chest that is still unlocking can be Free or Unlocking.
            if (ConfigId == 0)
            {
                return ChestSlotStatus.Empty;
            }
            if (_unlockTime == 0)
            {
                return ChestSlotStatus.Locked;
            }
            if (UnlockRemainingTime <= 0)
            {
                return ChestSlotStatus.Open;
            }
            if (_chestData.IsFree)
            {
                return ChestSlotStatus.Free;
            }
            return ChestSlotStatus.Unlocking;
        }
    }

    public List<ObjectKeyCount> UnlockCostDatas
    {
        get
        {
            List<ObjectKeyCount> timeCostData = ConfigHandler<CommonDataHandler>.Instance.GetTimeCostConfig();
            // Remaining time is clamped at 0, divided by CommonDataHandler's Time in float and
            // rounded up. For example, 125 left with Time 60 gives 3, and a passed unlock time
            // gives 0.
            int timeSecond = Mathf.CeilToInt((float)Mathf.Max(0, UnlockRemainingTime) / ConfigHandler<CommonDataHandler>.Instance.Time);
            return ConfigHandler<ObjectDataHandler>.Instance.MultiplyObjectConfig(timeCostData, timeSecond);
        }
    }

    public List<ObjectKeyCount> TotalUnlockCostData
    {
        get
        {
            List<ObjectKeyCount> timeCostData = ConfigHandler<CommonDataHandler>.Instance.GetTimeCostConfig();
            // Uses the chest's full UnlockTime instead of the time left, rounded up the same way.
            int timeSecond = Mathf.CeilToInt((float)_chestData.UnlockTime / ConfigHandler<CommonDataHandler>.Instance.Time);
            return ConfigHandler<ObjectDataHandler>.Instance.MultiplyObjectConfig(timeCostData, timeSecond);
        }
    }

    public void ReloadData(Dictionary<string, object> data)
    {
        if (DictionaryConvert.isEmpty(data))
        {
            return;
        }
        DictionaryConvert.addEntriesFromDictionary(_data, data);
        this._id = DictionaryConvert.intValue(_data, "id", 0);
        this._configId = DictionaryConvert.intValue(_data, "configId", 0);
        this._chestLevel = DictionaryConvert.intValue(_data, "chestLevel", 0);
        this._unlockTime = DictionaryConvert.intValue(_data, "unlockTime", 0);
        // The chest is looked up from the new configId, so this line must stay after the field
        // assignments.
        this._chestData = DataHandler<ChestDataHandler>.Instance.GetCacheData(this._configId);
    }
}

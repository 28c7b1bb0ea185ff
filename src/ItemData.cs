/*
 * Holds one item's static config and its player-side count, each merged in from dictionaries by
 * ReloadConfig and ReloadData. ReloadConfig uses the id it reads to resolve the ability data and
 * the "item" object entry from config caches. ReloadData updates the count. The cost checks
 * compare a cost against that count and report a surplus as zero lack.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemData : IObjectCount, IReloadData, IObject
{
    private int _id;
    private int _count;
    private ObjectData _objectData;
    private int _abilityId;
    private AbilityData _abilityData;

    private Dictionary<string, object> _config = new Dictionary<string, object>();
    public Dictionary<string, object> Config
    {
        get
        {
            return _config;
        }
    }

    private Dictionary<string, object> _data = new Dictionary<string, object>();
    public Dictionary<string, object> Data
	{
        get
        {
            return _data;
        }
    }

    public ItemData()
    {
    }

    public int Id
    {
        get
        {
            return _id;
        }
    }

    public int AbilityId
    {
        get
        {
            return _abilityId;
        }
    }

    public AbilityData AbilityData
    {
        get
        {
            return _abilityData;
        }
    }

    public int Count
    {
        get
        {
            return _count;
        }
    }

    /// <summary>
    /// Holds the same count as Count, widened to long for the long overloads of the cost checks.
    /// </summary>
    public long count
    {
        get
        {
            return _count;
        }
    }

    public ObjectData GetObjectData
    {
        get
        {
            return _objectData;
        }
    }


    public void ReloadConfig(Dictionary<string, object> config){
        if (DictionaryConvert.isEmpty(config))
            return;
        // Id and abilityId are read back from the merged _config rather than from the argument, so
        // a later partial config keeps the earlier keys.
        DictionaryConvert.addEntriesFromDictionary(_config, config);
        _id = DictionaryConvert.intValue(_config, "id");
        _abilityId = DictionaryConvert.intValue(_config, "abilityId");

        _abilityData = ConfigHandler<AbilityDataHandler>.Instance.GetCacheData(_abilityId);
        _objectData = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("item", _id);
	}

    public void ReloadData(Dictionary<string, object> data)
    {
        if (DictionaryConvert.isEmpty(data))
            return;

        DictionaryConvert.addEntriesFromDictionary(_data, data);

        // Count is read from the merged copy, so an update without it keeps the count held.
        _count = DictionaryConvert.intValue(_data, "count");
    }

    public bool CheckEnough(int cost)
    {
        return CheckEnoughCount(cost) <= 0;
    }

    public bool CheckEnough(long cost)
    {
        return GetLackCount(cost) <= 0;
    }

    public long GetLackCount(long cost)
    {
        // Cost 10 with count 4 gives 6, and cost 3 with count 4 gives 0, so the lack is never
        // negative.
        return System.Math.Max(0L, cost - count);
    }

    public int CheckEnoughCount(int cost)
    {
        return Mathf.Max(0, cost - Count);
    }
}

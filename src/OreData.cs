/*
 * Tracks an ore amount as the server's realCount plus a displayed count that moves toward it in
 * steps. ReloadData applies decreases at once and sets a per-step increment, and UpdateOreData
 * advances by that increment up to realCount. The enough-checks use the displayed count.
 */
using System.Collections.Generic;
using GameLib;

public class OreData : IObjectCount, IReloadData, IObject
{
    private long _count;

    private ObjectData _objectData;

    private long _increaseCount;

    private Dictionary<string, object> _data = new Dictionary<string, object>();

    public int id { get; private set; }

    public long realCount { get; private set; }

    public Dictionary<string, object> Data => _data;

    public long count => _count;

    public ObjectData GetObjectData => _objectData;

    public void ReloadData(Dictionary<string, object> data)
    {
        if (DictionaryConvert.isEmpty(data))
        {
            return;
        }
        DictionaryConvert.addEntriesFromDictionary(_data, data);
        id = DictionaryConvert.intValue(_data, "id");
        long previousRealCount = realCount;
        realCount = DictionaryConvert.longValue(_data, "count");
        long delta = realCount - previousRealCount;
        // A displayed count of 0 jumps straight to the real one.
        if (_count == 0)
        {
            _count = realCount;
        }
        else if (delta < 0)
        {
            _count += delta;
        }
        _count = Mathl.Max(0L, _count);
        float interval = MantoDataHandler.CollectInterval + 1f;
        // Half the gap spread over CollectInterval+1 steps, rounded up: real 100, shown 40,
        // CollectInterval 2 gives ceil(60*0.5/3) = 10.
        _increaseCount = Mathl.CeilToLong((realCount - _count) * 0.5 / (double)interval);
        _objectData = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("ore", id);
    }

    public void UpdateOreData()
    {
        _count = Mathl.Min(realCount, _increaseCount + _count);
    }

    public bool CheckEnough(long cost)
    {
        return GetLackCount(cost) <= 0;
    }

    public long GetLackCount(long cost)
    {
        return Mathl.Max(0L, cost - count);
    }
}

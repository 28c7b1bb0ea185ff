/*
 * Holds one chest's config values, the ads count passed in by the caller, and the object data
 * fetched for it under the chest category at reload. IsFree checks whether the current open count
 * has a free entry in the gain sequence.
 */
using System.Collections.Generic;

public class ChestData : IObject
{
    private int _id;

    private int _unlockTime;

    private string _chestTypeKey;

    private int _adsCount;

    private ObjectData _objectData;

    private Dictionary<string, object> _config = new Dictionary<string, object>();

    public Dictionary<string, object> gainSequenceConfig { get; private set; }

    public int Id
    {
        get
        {
            return _id;
        }
    }

    public int UnlockTime
    {
        get
        {
            return _unlockTime;
        }
    }

    public string chestTypeKey
    {
        get
        {
            return _chestTypeKey;
        }
    }

    public int AdsCount
    {
        get
        {
            return _adsCount;
        }
    }

    public bool IsFree
    {
        get
        {
            // Each key of gainSequenceConfig is an open count. The first key equal to
            // ChestDataHandler's current open count supplies isFree; for example, an open count of
            // 2 uses the entry under "2". No matching key gives false.
            foreach (KeyValuePair<string, object> entry in gainSequenceConfig)
            {
                if (DataHandler<ChestDataHandler>.Instance.GetOpenCount() == ObjectConvert.toInt(entry.Key))
                {
                    return DictionaryConvert.boolValue(ObjectConvert.toDictionary(entry.Value), "isFree");
                }
            }
            return false;
        }
    }

    public ObjectData GetObjectData
    {
        get
        {
            return _objectData;
        }
    }

    public void ReloadConfig(Dictionary<string, object> config, int adsCount)
    {
        if (DictionaryConvert.isEmpty(config))
        {
            return;
        }
        DictionaryConvert.addEntriesFromDictionary(_config, config);
        this._id = DictionaryConvert.intValue(_config, "id", 0);
        this._unlockTime = DictionaryConvert.intValue(_config, "unlockTime", 0);
        this._chestTypeKey = DictionaryConvert.stringValue(_config, "chestTypeKey");
        this.gainSequenceConfig = DictionaryConvert.dictionaryValue(_config, "gainSequenceConfig");
        this._adsCount = adsCount;
        // Looked up after _id is set, because the lookup uses the new id.
        this._objectData = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("chest", _id);
    }
}

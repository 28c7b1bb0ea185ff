/*
 * Holds the static config for one production line: the key of the object it yields, how many it
 * yields, its time and unit values, and the autoStorage flag. All of these are read from a config
 * dictionary.
 */
using System.Collections.Generic;

public class ProductLineConfigData
{
    private int _id;
    private string _objectKey;
    private int _objectCount;
    private int _time;
    private bool _autoStorage;
    private int _unit;
    private Dictionary<string, object> _config = new Dictionary<string, object>();
    public Dictionary<string, object> Config
    {
        get
        {
            return _config;
        }
    }

    public int Id
    {
        get
        {
            return _id;
        }
    }

    public string ObjectKey{
        get{
            return _objectKey;    
        }
    }

    public int ObjectCount{
        get{
            return _objectCount;
        }
    }

    public int Time{
        get{
            return _time;
        }
    }

    public bool AutoStorage{
        get{
            return _autoStorage;
        }
    }

    public int Unit
    {
        get
        {
            return _unit;
        }
    }

    public void ReloadConfig(Dictionary<string, object> config)
    {
        if (DictionaryConvert.isEmpty(config))
            return;
        // The config is merged into _config first, and every field is then read from the merged
        // copy. Keys left out of a later reload keep their earlier values.
        DictionaryConvert.addEntriesFromDictionary(_config, config);

        _id = DictionaryConvert.intValue(_config, "id");
        // The object key comes from the config key "key", not from a key named "objectKey".
        _objectKey = DictionaryConvert.stringValue(_config, "key");
        _objectCount = DictionaryConvert.intValue(_config, "count");
        _time = DictionaryConvert.intValue(_config, "time");
        _autoStorage = DictionaryConvert.boolValue(_config, "autoStorage");
        _unit = DictionaryConvert.intValue(_config, "unit");
	}
}

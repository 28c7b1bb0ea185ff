/*
 * Holds one ability's settings from a key/value config. ReloadConfig merges a config dictionary
 * into the stored one and copies its entries into typed read-only properties.
 * GetProductLineConfigData uses the loaded effect to choose which product line config to fetch.
 * The string constants are the values that the trigger and effect entries are compared against.
 */
using System.Collections.Generic;

public class AbilityData
{
    public const string TriggerTypeNone = "none";
    public const string TriggerTypeTouch = "touch";

    public const string EffectTypeNone = "none";
    public const string EffectTypeOpenLine = "openLine";
    public const string EffectTypeAddLine = "addLine";
    public const string EffectTypeSpeedGoldLine = "speedGoldLine";
    public const string EffectTypeSpeedOreLine= "speedOreLine";

    private int _id;
    private string _name;
    private string _desc;
    private string _trigger;
    private string _effect;
    private int _effectTime;
    private int _cooldown;
    private object _param;

    /// <summary>
    /// Persists across ReloadConfig calls and is not cleared here, so Config exposes the
    /// accumulated entries rather than only the latest argument.
    /// </summary>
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

    public string Name
    {
        get
        {
            return _name;
        }
    }

    public string Desc
    {
        get
        {
            return _desc;
        }
    }

    public string Trigger
    {
        get
        {
            return _trigger;
        }
    }

    public string Effect
    {
        get
        {
            return _effect;
        }
    }

    public int EffectTime
    {
        get
        {
            return _effectTime;
        }
    }

    public int Cooldown
    {
        get
        {
            return _cooldown;
        }
    }

    public object Param
    {
        get
        {
            return _param;
        }
    }

    /// <summary>
    /// The line id depends on the effect. The two speed effects take the gold or ore line from
    /// mantoData, and addLine parses Param as an int. Any other effect, including openLine and
    /// none, leaves id at 0 and still performs the lookup with it.
    /// </summary>
    public ProductLineConfigData GetProductLineConfigData(MantoData mantoData)
    {
        int id = 0;
        if (_effect == EffectTypeSpeedGoldLine)
        {
            id = mantoData.GoldLine;
        }
        else if (_effect == EffectTypeSpeedOreLine)
        {
            id = mantoData.OreLine;
        }else if (_effect == EffectTypeAddLine)
        {
            id = ObjectConvert.toInt(_param);
        }
        return DataHandler<ProductLineDataHandler>.Instance.GetConfigData(id);
    }

    public void ReloadConfig(Dictionary<string, object> config)
    {
        // An empty config returns early and leaves every property as it was.
        if (DictionaryConvert.isEmpty(config))
        {
            return;
        }
        DictionaryConvert.addEntriesFromDictionary(_config, config);
        // Values are read back from the accumulated _config rather than from the argument, with 0
        // as the default for missing integer keys.
        _id = DictionaryConvert.intValue(_config, "id", 0);
        _name = DictionaryConvert.stringValue(_config, "name");
        _desc = DictionaryConvert.stringValue(_config, "desc");
        _trigger = DictionaryConvert.stringValue(_config, "trigger");
        _effect = DictionaryConvert.stringValue(_config, "effect");
        _effectTime = DictionaryConvert.intValue(_config, "effectTime", 0);
        _cooldown = DictionaryConvert.intValue(_config, "cooldown", 0);
        _param = DictionaryConvert.objectValue(_config, "param");
    }
}

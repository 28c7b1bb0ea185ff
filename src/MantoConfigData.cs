/*
 * Holds the static config for one Manto entry: its id, name, unlock requirements, three line
 * values and an ad-view limit. ReloadConfig merges the given dictionary into _config and reads
 * every field again from the merged copy. Keys left out of a later partial reload therefore keep
 * their earlier values.
 */
using System.Collections.Generic;

public class MantoConfigData
{
    private int _id;
    private string _name;
    private int _autoLine;
    private int _goldLine;
    private int _oreLine;
    private int _unlockUserLevel;
    private int _unlockCostId;
    private int _unlockCostTime;

    /// <summary>
    /// Only ReloadConfig sets this. It can be read publicly but written only privately.
    /// </summary>
    public int viewAdLimit { get; private set; }

    private Dictionary<string, object> _config = new Dictionary<string, object>();
    public Dictionary<string, object> Config
    {
        get
        {
            return _config;
        }
    }

    public string Name
    {
        get
        {
            return _name;
        }
    }
    
    public int UnlockCostId
    {
        get
        {
            return _unlockCostId;
        }
    }

    public int UnlockCostTime
    {
        get
        {

            return _unlockCostTime;
        }
    }

    public int UnlockUserLevel
    {
        get
        {
            return _unlockUserLevel;
        }
    }

    public int GoldLine
    {
        get
        {
            return _goldLine;
        }
    }

    public int OreLine
    {
        get
        {
            return _oreLine;
        }
    }

    public int AutoLine
    {
        get
        {
            return _autoLine;
        }
    }

    /// <summary>
    /// An empty config returns early and leaves every field as it was.
    /// </summary>
    public void ReloadConfig(Dictionary<string, object> config)
    {
        if (DictionaryConvert.isEmpty(config))
            return;
        DictionaryConvert.addEntriesFromDictionary(_config, config);
        _id = DictionaryConvert.intValue(_config, "id");
        _name = DictionaryConvert.stringValue(_config, "name");
        // Cost id, cost time and user level come from the nested "unlock" dictionary, not from the
        // top level of the config.
        Dictionary<string, object> unlock = DictionaryConvert.dictionaryValue(_config, "unlock");
        _unlockCostId = DictionaryConvert.intValue(unlock, "costId");
        _unlockCostTime = DictionaryConvert.intValue(unlock, "costTime");
        _unlockUserLevel = DictionaryConvert.intValue(unlock, "userLevel");
        _autoLine = DictionaryConvert.intValue(_config, "autoLine");
        _goldLine = DictionaryConvert.intValue(_config, "goldLine");
        _oreLine = DictionaryConvert.intValue(_config, "oreLine");
        viewAdLimit = DictionaryConvert.intValue(_config, "viewAdLimit");
    }
}

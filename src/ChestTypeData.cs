/*
 * Holds one chest type's config and copies its scalar and nested dictionary entries into read-only
 * properties on each ReloadConfig.
 */
using System.Collections.Generic;

public class ChestTypeData
{
    /// <summary>
    /// Kept across reloads and returned directly by Config, so callers see the accumulated entries
    /// and share the same instance.
    /// </summary>
    private Dictionary<string, object> _config = new Dictionary<string, object>();

    public Dictionary<string, object> Config
    {
        get
        {
            return _config;
        }
    }

    public int chestId
    {
        get;
        private set;
    }

    public string type
    {
        get;
        private set;
    }

    public int chestLevel
    {
        get;
        private set;
    }

    public int playerLevelMin
    {
        get;
        private set;
    }

    public int playerLevelMax
    {
        get;
        private set;
    }

    public int minReward
    {
        get;
        private set;
    }

    public int maxReward
    {
        get;
        private set;
    }

    public Dictionary<string, object> weapon
    {
        get;
        private set;
    }

    public Dictionary<string, object> armor
    {
        get;
        private set;
    }

    public Dictionary<string, object> equipmentTotalCount
    {
        get;
        private set;
    }

    public Dictionary<string, object> prop
    {
        get;
        private set;
    }

    public void ReloadConfig(Dictionary<string, object> config)
    {
        if (DictionaryConvert.isEmpty(config))
        {
            // An empty config returns early and every property keeps its previous value.
            return;
        }
        DictionaryConvert.addEntriesFromDictionary(_config, config);
        // Properties are read from the accumulated _config, not from the argument. Integer keys
        // absent from it default to 0, and the nested weapon, armor, equipmentTotalCount and prop
        // entries are taken as dictionaries.
        this.chestId = DictionaryConvert.intValue(_config, "chestId", 0);
        this.type = DictionaryConvert.stringValue(_config, "type");
        this.chestLevel = DictionaryConvert.intValue(_config, "chestLevel", 0);
        this.playerLevelMin = DictionaryConvert.intValue(_config, "playerLevelMin", 0);
        this.playerLevelMax = DictionaryConvert.intValue(_config, "playerLevelMax", 0);
        this.minReward = DictionaryConvert.intValue(_config, "minReward", 0);
        this.maxReward = DictionaryConvert.intValue(_config, "maxReward", 0);
        this.weapon = DictionaryConvert.dictionaryValue(_config, "weapon");
        this.armor = DictionaryConvert.dictionaryValue(_config, "armor");
        this.equipmentTotalCount = DictionaryConvert.dictionaryValue(_config, "equipmentTotalCount");
        this.prop = DictionaryConvert.dictionaryValue(_config, "prop");
    }
}

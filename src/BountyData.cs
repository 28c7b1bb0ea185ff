/*
 * Holds one bounty's static config and its player progress as two separately merged dictionaries.
 * It derives the time left and the current status from them using NTPManger's time.
 */
using System.Collections.Generic;

public class BountyId
{
    public const int Id1 = 1;
}

public class BountyData
{
    private BountyStatus _status;

    private Dictionary<string, object> _config = new Dictionary<string, object>();
    /// <summary>
    /// Config and player data are kept apart. Both reloads set id, so whichever reload is called
    /// last decides it.
    /// </summary>
    private Dictionary<string, object> _data = new Dictionary<string, object>();

    public Dictionary<string, object> Config
    {
        get
        {
            return _config;
        }
    }

    public Dictionary<string, object> Data
    {
        get
        {
            return _data;
        }
    }

    public Dictionary<string, object> collectSequenceConfig { get; private set; }

    public int id { get; private set; }

    public int cooldown { get; private set; }

    public int progressLimit { get; private set; }

    public string chestTypeKey { get; private set; }

    public int progressCount { get; private set; }

    public int openTime { get; private set; }

    public int remainingTime
    {
        get
        {
            // Negative once openTime has passed.
            return openTime - NTPManger.Instance.time;
        }
    }

    public BountyStatus Status
    {
        get
        {
            // Cooldown is checked first, so a bounty still cooling down reports Cooldown even with
            // progressCount at or above progressLimit. After that, a progressLimit of 0 means
            // Achieve straight away.
            if (NTPManger.Instance.time < openTime)
            {
                return BountyStatus.Cooldown;
            }
            if (progressCount >= progressLimit)
            {
                return BountyStatus.Achieve;
            }
            return BountyStatus.Progressing;
        }
    }

    public void ReloadConfig(Dictionary<string, object> config)
    {
        if (DictionaryConvert.isEmpty(config))
        {
            return;
        }
        DictionaryConvert.addEntriesFromDictionary(_config, config);
        this.id = DictionaryConvert.intValue(config, "id", 0);
        this.cooldown = DictionaryConvert.intValue(_config, "cooldown", 0);
        this.progressLimit = DictionaryConvert.intValue(_config, "progressLimit", 0);
        this.chestTypeKey = DictionaryConvert.stringValue(_config, "chestTypeKey");
        this.collectSequenceConfig = DictionaryConvert.dictionaryValue(_config, "collectSequenceConfig");
    }

    public void ReloadData(Dictionary<string, object> data)
    {
        // Empty data returns early. Otherwise values are read back from the accumulated _data,
        // with 0 for missing keys.
        if (DictionaryConvert.isEmpty(data))
        {
            return;
        }
        DictionaryConvert.addEntriesFromDictionary(_data, data);
        this.id = DictionaryConvert.intValue(_data, "id", 0);
        this.progressCount = DictionaryConvert.intValue(_data, "progressCount", 0);
        this.openTime = DictionaryConvert.intValue(_data, "openTime", 0);
    }
}

/*
 * Parses a production line config (id, produced key, count and time) and reports its output rate.
 */
using System.Collections.Generic;

public class ProductLineConfig
{
    private Dictionary<string, object> _config = new Dictionary<string, object>();

    public int Id { get; private set; }

    public string ObjectKey { get; private set; }

    public int ObjectCount { get; private set; }

    public int Time { get; private set; }

    public Dictionary<string, object> Config => _config;

    public void ReloadConfig(Dictionary<string, object> config)
    {
        if (DictionaryConvert.isEmpty(config))
        {
            return;
        }
        _config = config;
        Id = DictionaryConvert.intValue(_config, "id");
        ObjectKey = DictionaryConvert.stringValue(_config, "key");
        ObjectCount = DictionaryConvert.intValue(_config, "count");
        Time = DictionaryConvert.intValue(_config, "time");
    }

    public float GetProductSpeed()
    {
        // Float division, e.g. count 10 over time 5 gives 2; a Time of 0 yields infinity, or NaN
        // when the count is also 0.
        return (float)ObjectCount / (float)Time;
    }
}

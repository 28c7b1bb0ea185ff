/*
 * Parses an ore's display config: a non-empty dictionary replaces the stored one and sets Id and
 * the icon names, with the URL properties copied from the icon values; an empty or null dictionary
 * leaves all values unchanged.
 */
using System.Collections.Generic;

public class OreConfig
{
    public Dictionary<string, object> Config;

    public int Id { get; private set; }

    public string LayerIcon { get; private set; }

    public string LayerUrl { get; private set; }

    public string DropIcon { get; private set; }

    public string DropUrl { get; private set; }

    public void ReloadConfig(Dictionary<string, object> config)
    {
        if (!DictionaryConvert.isEmpty(config))
        {
            Config = config;
            Id = DictionaryConvert.intValue(Config, "id");
            LayerIcon = DictionaryConvert.stringValue(Config, "layerIcon");
            DropIcon = DictionaryConvert.stringValue(Config, "dropIcon");
            DropUrl = DropIcon;
            LayerUrl = LayerIcon;
        }
    }
}

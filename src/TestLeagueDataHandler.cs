/*
 * Loads "testLeague.json" and turns each entry under its "config" key into a TestLeagueConfig. The
 * configs are kept in a list, which getTestLeagueDataDic returns directly.
 */
using UnityEngine;
using System.Collections.Generic;

sealed class TestLeagueDataHandler : ConfigHandler<TestLeagueDataHandler>
{
    public const string WebSocketModuleTest = "Test";
    
    List<TestLeagueConfig> _testLeagueConfigs;
    protected override void OnInit()
    {
        _testLeagueConfigs = new List<TestLeagueConfig>();
        _configRelativeURL = "testLeague.json";
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);
        // The list is cleared before it is refilled, so a reload replaces the entries instead of
        // appending to them.
        _testLeagueConfigs.Clear();
        var configDic = DictionaryConvert.dictionaryValue(_config, "config");
        foreach (var data in configDic)
        {
            var conf = new TestLeagueConfig();
            conf.ReloadConfig(data.Value.toDictionary());
            _testLeagueConfigs.Add(conf);
        }
    }

    public List<TestLeagueConfig> getTestLeagueDataDic()
    {
        // Returns the live list, so callers see later reloads and any changes made through it.
        return _testLeagueConfigs;
    }
}

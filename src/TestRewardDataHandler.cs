/*
 * Points the config loader at "testReward.json" and returns the "config" dictionary, looked up in
 * the parsed config on each getRewardConfig call.
 */
using UnityEngine;
using System.Collections.Generic;

public sealed class TestRewardDataHandler : ConfigHandler<TestRewardDataHandler>
{
    protected override void OnInit()
    {
        _configRelativeURL = "testReward.json";
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);
    }

    public Dictionary<string, object> getRewardConfig()
    {
        return DictionaryConvert.dictionaryValue(_config,"config");
    }

    public void InitData()
    {
    }
}

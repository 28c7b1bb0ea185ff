using System.Collections.Generic;

/// <summary>
/// One entry of the test league config (testLeague.json "config").
/// </summary>
public class TestLeagueConfig
{
	public Dictionary<string, object> Data { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		Data = config;
	}
}

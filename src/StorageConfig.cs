using System.Collections.Generic;

/// <summary>
/// One storage's config: {id, maxLevel}.
/// </summary>
public class StorageConfig
{
	public int MaxLevel { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		MaxLevel = config.intValue("maxLevel");
	}
}

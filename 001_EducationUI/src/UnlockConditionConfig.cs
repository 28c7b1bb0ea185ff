using System.Collections.Generic;

/// <summary>
/// What unlocks a system: {"level": user level}.
/// </summary>
public class UnlockConditionConfig
{
	public int Level { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		Level = config.intValue("level");
	}
}

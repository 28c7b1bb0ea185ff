using System.Collections.Generic;

/// <summary>
/// What unlocks a system: {"level": user level, "mantoId": the manto to activate first}.
/// </summary>
public class UnlockConditionConfig
{
	public int Level { get; private set; }

	public int MantoId { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		Level = config.intValue("level");
		MantoId = config.intValue("mantoId");
	}
}

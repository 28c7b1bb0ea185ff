using System.Collections.Generic;

/// <summary>
/// A guide as configured: its GuideConfig, and the raw trigger and step records, which a trigger
/// or step reads by key (TriggerConfig's slotIndex, a step's name, content, time).
/// </summary>
public class GuideData
{
	public GuideConfig GuideConfig { get; private set; }

	public Dictionary<string, object> TriggerConfig { get; private set; }

	public List<object> StepConfigs { get; private set; }

	public GuideData(Dictionary<string, object> config)
	{
		GuideConfig = new GuideConfig();
		GuideConfig.ReloadConfig(config);
		TriggerConfig = config.dictionaryValue("trigger") ?? new Dictionary<string, object>();
		StepConfigs = config.listValue("steps", new List<object>());
	}
}

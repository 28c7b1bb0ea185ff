using System.Collections.Generic;

/// <summary>
/// One guide's config: {id, trigger: GuideTriggerConfig}.
/// </summary>
public class GuideConfig
{
	public int Id { get; private set; }

	public GuideTriggerConfig Trigger { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		Id = config.intValue("id");
		Trigger = new GuideTriggerConfig();
		Trigger.ReloadConfig(config.dictionaryValue("trigger") ?? new Dictionary<string, object>());
	}
}

using System.Collections.Generic;
using Google.Protobuf.Collections;

/// <summary>
/// One guide's config: {id, trigger: GuideTriggerConfig, relevanceIds: the guides whose completion
/// makes this one needless, steps}. ExtraData is what a trigger found for the guide's steps.
/// </summary>
public class GuideConfig
{
	public int Id { get; private set; }

	public GuideTriggerConfig Trigger { get; private set; }

	public RepeatedField<int> RelevanceIds { get; private set; }

	public Dictionary<string, object> ExtraData { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		Id = config.intValue("id");
		Trigger = new GuideTriggerConfig();
		Trigger.ReloadConfig(config.dictionaryValue("trigger") ?? new Dictionary<string, object>());
		RelevanceIds = new RepeatedField<int>();
		RelevanceIds.AddRange(config.listValue("relevanceIds", new List<object>()).ConvertAll(x => x.toInt()));
		ExtraData = new Dictionary<string, object>();
	}

	public void ClearExtraData()
	{
		ExtraData.Clear();
	}
}

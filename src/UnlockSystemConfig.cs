using System.Collections.Generic;

/// <summary>
/// A system that unlocks ("manto", "timeReward", ...): {"unlockCondition": {..}, "child": {childId:
/// {..}}}, each child (e.g. one manto) a system of its own.
/// </summary>
public class UnlockSystemConfig
{
	private readonly Dictionary<string, UnlockSystemConfig> _children = new Dictionary<string, UnlockSystemConfig>();

	public UnlockConditionConfig UnlockConditionConfig { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		UnlockConditionConfig = new UnlockConditionConfig();
		UnlockConditionConfig.ReloadConfig(config.dictionaryValue("unlockCondition"));
		_children.Clear();
		foreach (KeyValuePair<string, object> kvp in config.dictionaryValue("child") ?? new Dictionary<string, object>())
		{
			UnlockSystemConfig child = new UnlockSystemConfig();
			child.ReloadConfig(kvp.Value.toDictionary());
			_children[kvp.Key] = child;
		}
	}

	/// <summary>
	/// The child's config; null for an unknown child.
	/// </summary>
	public UnlockSystemConfig GetChildSystemConfig(string childId)
	{
		return _children.objectValue(childId);
	}
}

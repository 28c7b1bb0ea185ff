using System.Collections.Generic;

/// <summary>
/// The guides (guide.json): {"config": {id: GuideConfig}}; and the player's "guide" table: {"main":
/// {id: true}}, the guides the player has completed. So far only what the main screen's mantos ask.
/// </summary>
public class GuideDataHandler : DataHandler<GuideDataHandler>
{
	private readonly Dictionary<int, GuideConfig> _guideConfigs = new Dictionary<int, GuideConfig>();

	/// <summary>
	/// A guide is running; none runs until the guide itself is in the build.
	/// </summary>
	public bool IsGuiding { get; private set; }

	protected override void OnInit()
	{
		_configRelativeURL = "guide.json";
		_tableName = "guide";
	}

	protected override void OnLoadConfig()
	{
		_guideConfigs.Clear();
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config"))
		{
			GuideConfig config = new GuideConfig();
			config.ReloadConfig(kvp.Value.toDictionary());
			_guideConfigs[kvp.Key.toInt()] = config;
		}
	}

	public bool GetGuideComplete(int guideId)
	{
		Dictionary<string, object> completed = _userData.dictionaryValue("main");
		return completed != null && completed.boolValue(guideId.toString());
	}

	/// <summary>
	/// The guide's config; null for a guide not configured.
	/// </summary>
	public GuideConfig GetGuideConfig(int guideId)
	{
		return _guideConfigs.objectValue(guideId);
	}
}

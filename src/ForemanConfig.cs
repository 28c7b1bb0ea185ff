using System.Collections.Generic;

/// <summary>
/// The config of a kind of foreman, foreman.json's {id, defaultGrade: the grade it comes with,
/// levelCostIds: {level: the cost id of the step up from that level}}, and the head icon that team
/// rows show.
/// </summary>
public class ForemanConfig
{
	public int Id { get; private set; }

	public string HeadUrl { get; private set; }

	public int DefaultGrade { get; private set; }

	private readonly Dictionary<string, object> _levelCostIds;

	public ForemanConfig(int id)
	{
		Id = id;
		// Named after the config id, as the league icons are: id 3 gives ForemanHead3.png.
		HeadUrl = SingletonData<FileUtils>.Instance.GetFullPath(string.Format("ForemanHead{0}.png", id));
		Dictionary<string, object> config = DataHandler<ForemanDataHandler>.Instance.GetConfigData(id);
		DefaultGrade = config.intValue("defaultGrade");
		_levelCostIds = config.dictionaryValue("levelCostIds");
	}

	/// <summary>
	/// The cost id of the step up from that level; 0 at the last level.
	/// </summary>
	public int GetLevelCostId(int level)
	{
		return _levelCostIds.intValue(level.toString());
	}
}

using System.Collections.Generic;

/// <summary>
/// What starts a guide: {name: the trigger's class, and what that trigger checks: tabName,
/// resourceName, mantoId, stageId, cowboyPackageId, userLevel, guideIds: the guides to complete first,
/// oreCount, chapterId, saveMantoId: a second manto, foodCount: the kinds of food held, level and exp:
/// the player's level and, at that level, experience}.
/// </summary>
public class GuideTriggerConfig
{
	public string Name { get; private set; }

	public string TabName { get; private set; }

	public string ResourceName { get; private set; }

	public int MantoId { get; private set; }

	public int StageId { get; private set; }

	public int CowboyPackageId { get; private set; }

	public int UserLevel { get; private set; }

	public List<int> GuideIds { get; private set; }

	public int OreCount { get; private set; }

	public int ChapterId { get; private set; }

	public int SaveMantoId { get; private set; }

	public int FoodCount { get; private set; }

	public int Level { get; private set; }

	public int Exp { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		Name = config.stringValue("name");
		TabName = config.stringValue("tabName");
		ResourceName = config.stringValue("resourceName");
		MantoId = config.intValue("mantoId");
		StageId = config.intValue("stageId");
		CowboyPackageId = config.intValue("cowboyPackageId");
		UserLevel = config.intValue("userLevel");
		GuideIds = config.listValue("guideIds", new List<object>()).ConvertAll(x => x.toInt());
		OreCount = config.intValue("oreCount");
		ChapterId = config.intValue("chapterId");
		SaveMantoId = config.intValue("saveMantoId");
		FoodCount = config.intValue("foodCount");
		Level = config.intValue("level");
		Exp = config.intValue("exp");
	}
}

using System.Collections.Generic;
using Google.Protobuf.Collections;

/// <summary>
/// What starts a guide: {name: the trigger's class, and what that trigger checks: tabName,
/// resourceName, mantoId, saveMantoId, stageId, chapterId, cowboyPackageId, oreCount, userLevel,
/// foodCount, level, exp, guideIds}.
/// </summary>
public class GuideTriggerConfig
{
	public string Name { get; private set; }

	public string TabName { get; private set; }

	public string ResourceName { get; private set; }

	public int MantoId { get; private set; }

	public int SaveMantoId { get; private set; }

	public int StageId { get; private set; }

	public int ChapterId { get; private set; }

	public int CowboyPackageId { get; private set; }

	public int OreCount { get; private set; }

	public int UserLevel { get; private set; }

	public int FoodCount { get; private set; }

	public int Level { get; private set; }

	public int Exp { get; private set; }

	public RepeatedField<int> GuideIds { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		Name = config.stringValue("name");
		TabName = config.stringValue("tabName");
		ResourceName = config.stringValue("resourceName");
		MantoId = config.intValue("mantoId");
		SaveMantoId = config.intValue("saveMantoId");
		StageId = config.intValue("stageId");
		ChapterId = config.intValue("chapterId");
		CowboyPackageId = config.intValue("cowboyPackageId");
		OreCount = config.intValue("oreCount");
		UserLevel = config.intValue("userLevel");
		FoodCount = config.intValue("foodCount");
		Level = config.intValue("level");
		Exp = config.intValue("exp");
		GuideIds = new RepeatedField<int>();
		GuideIds.AddRange(config.listValue("guideIds", new List<object>()).ConvertAll(x => x.toInt()));
	}
}

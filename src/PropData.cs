using System.Collections.Generic;

/// <summary>
/// One battle prop of prop.json's config: {id, grade, costId, cd}, with its battle settings from
/// battleProp.json.
/// </summary>
public class PropData : IObject
{
	public int id { get; private set; }

	public int grade { get; private set; }

	public int costId { get; private set; }

	/// <summary>
	/// How many shots the prop lasts.
	/// </summary>
	public int CD { get; private set; }

	public Dictionary<string, object> battleConfig { get; private set; }

	public ObjectData GetObjectData { get; private set; }

	public PropData(Dictionary<string, object> config, Dictionary<string, object> battleConfig)
	{
		id = config.intValue("id");
		grade = config.intValue("grade");
		costId = config.intValue("costId");
		CD = config.intValue("cd");
		this.battleConfig = battleConfig;
		GetObjectData = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("prop", id);
	}
}

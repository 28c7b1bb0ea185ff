using System.Collections.Generic;

/// <summary>
/// One armor of armor.json's config: {id, costId, grade, durability}.
/// </summary>
public class ArmorData : EquipmentData
{
	public void ReloadConfig(Dictionary<string, object> config)
	{
		this.config = config;
		id = config.intValue("id");
		costId = config.intValue("costId");
		grade = config.intValue("grade");
		durability = config.intValue("durability");
		type = EquipmentType.Armor;
		_objectData = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("armor", id);
	}
}

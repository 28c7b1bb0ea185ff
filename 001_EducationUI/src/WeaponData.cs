using System.Collections.Generic;

/// <summary>
/// One weapon of weapon.json's config: {id, costId, grade, durability}.
/// </summary>
public class WeaponData : EquipmentData
{
	public void ReloadConfig(Dictionary<string, object> config)
	{
		this.config = config;
		id = config.intValue("id");
		costId = config.intValue("costId");
		grade = config.intValue("grade");
		durability = config.intValue("durability");
		type = EquipmentType.Weapon;
		_objectData = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("weapon", id);
	}
}

/*
 * Holds one equipment item's config row. ReloadConfig copies id, costId, grade and durability from
 * the dictionary, records the type, and looks up the matching object config. That lookup uses the
 * "weapon" table for Weapon and the "armor" table for every other type.
 */
using System.Collections.Generic;

/// <summary>
/// Equipmentdata class that is Equipment item. 
/// </summary>
public class EquipmentData : IObject
{
    public Dictionary<string, object> config { get; protected set; }
    public int id { get; protected set; }
    public int costId { get; protected set; }
    public EquipmentType type { get; protected set; }

    public int durability { get; protected set; }
    public int grade { get; protected set; }
    /// <summary>
    /// Stays null until ReloadConfig has run, so GetObjectData returns null before then.
    /// </summary>
    protected ObjectData _objectData;
    public ObjectData GetObjectData { get { return _objectData; } }

    //==================================================
    // Constructor
    //==================================================

    public EquipmentData()
    {
        
    }

    /// <summary>
    /// One row of the weapon or armor config: {id, costId, grade, durability}.
    /// </summary>
    public void ReloadConfig(Dictionary<string, object> config, EquipmentType type)
    {
        // The whole row is kept, so fields not copied below can still be read through config.
        this.config = config;
        id = config.intValue("id");
        costId = config.intValue("costId");
        grade = config.intValue("grade");
        durability = config.intValue("durability");
        this.type = type;
        _objectData = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(type == EquipmentType.Weapon ? "weapon" : "armor", id);
    }
}

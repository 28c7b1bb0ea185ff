/// <summary>
/// The skill config of a piece of equipment (IEquipmentConfig.SkillConfig); no file reads its
/// fields yet.
/// </summary>
public class EquipmentSkillEduConfig
{
}

namespace Battle
{
	/// <summary>
	/// An equipment skill button's state; Begin before its first skill.
	/// </summary>
	public enum EquipmentSkillNodeStatus
	{
		Begin,
		CanUse,
		Cooldowning,
		NotUse,
		Useing,
		NULL
	}
}

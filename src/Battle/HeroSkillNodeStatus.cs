namespace Battle
{
	/// <summary>
	/// A hero skill button's state.
	/// </summary>
	public enum HeroSkillNodeStatus
	{
		NULL,
		CanUse,
		Cooldowning,
		NotUse,
		Useing
	}
}

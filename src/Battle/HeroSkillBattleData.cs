namespace Battle
{
	/// <summary>
	/// A hero skill as a fight runs it: its icon and level, the uses left, the cooldown and what
	/// is left of it, and whether it is in effect.
	/// </summary>
	public class HeroSkillBattleData
	{
		public string iconUrl;
		public int HeroSkillLevel;
		public int curCount;
		public float cooldown;
		public float curCooldown;
		public bool isEffect;
	}
}

namespace Battle
{
	/// <summary>
	/// An equipment skill as a fight runs it: its id and skill id, the uses left, the cooldown and
	/// what is left of it, and whether it is in effect.
	/// </summary>
	public class EquipmentSkillData
	{
		public int Id;
		public int SkillId;
		public int currentCount;
		public float cooldown;
		public float currentCooldown;
		public bool isEffect;
	}
}

namespace EducationUI
{
	/// <summary>
	/// What the weapon page lists: the shop's weapons, its armors, or the props.
	/// </summary>
	public enum WeaponNodeTab
	{
		Weapon,
		Armor,
		Prop
	}
}

namespace Battle
{
	/// <summary>
	/// The player's input in a fight. The fight is not in the slice: a HeroNode only holds a
	/// reference to it.
	/// </summary>
	public class BattleInput
	{
	}
}

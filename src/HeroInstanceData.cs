/// <summary>
/// A hero in a fight; a boss's HeroNode takes the boss layout.
/// </summary>
public class HeroInstanceData
{
	public bool isBoss;
}

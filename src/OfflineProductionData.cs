/// <summary>
/// What the mantos produced while the player was away: the gold, and the multiple that the
/// reward is paid at.
/// </summary>
public class OfflineProductionData
{
	public long goldCount;

	public int Multiple = 1;
}

/// <summary>
/// Shared string identifiers for sides, targets and effect names. The fields are static but not
/// readonly, so any code can reassign them.
/// </summary>
public static class Lowercase
{
	public static string None = "none";

	public static string Left = "left";

	public static string Right = "right";

	public static string Self = "self";

	public static string Enemy = "enemy";

	public static string Illusion = "illusion";

	public static string Calm = "calm";

	public static string Rebound = "rebound";

	public static string GodHand = "godHand";

	public static string IceWall = "iceWall";
}

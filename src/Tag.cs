/// <summary>
/// Three string tag names, each value equal to its field name.
/// </summary>
public sealed class Tag
{
	public static string Animate = "Animate";

	public static string ReplaySkill = "ReplaySkill";

	public static string HurtAnimeDisplay = "HurtAnimeDisplay";
}

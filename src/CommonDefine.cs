/// <summary>
/// Names shared across the game: the sound ids and the sound categories.
/// </summary>
public static class CommonDefine
{
	public const string ButtonSFX = "sfx_button";

	public const string LevelUpSFX = "sfx_level_up";

	public const string BlowOpenMantoSFX = "sfx_blow_open_manto";

	/// <summary>
	/// The sound categories, whose volumes are set apart.
	/// </summary>
	public enum SoundTypeName
	{
		Music,
		SFX
	}
}

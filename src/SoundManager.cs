/// <summary>
/// Facts about the game's sounds.
/// </summary>
public static class SoundManager
{
	/// <summary>
	/// How long the sound plays, in seconds. soundType is its category (CommonDefine.SoundTypeName);
	/// the length is the clip's whatever the category.
	/// </summary>
	public static float getAudioLength(string audioID, int soundType)
	{
		return AudioController.GetAudioClip(audioID).length;
	}
}

using UnityEngine;

/// <summary>
/// The game's sounds over the audio library: the categories' volumes at the start, the sound every
/// button plays and one-shot effects.
/// </summary>
public static class GameSoundManager
{
	/// <summary>
	/// Every sound category starts at full volume.
	/// </summary>
	public static void startConfigAll()
	{
		AudioController.SetCategoryVolume(CommonDefine.SoundTypeName.Music.ToString(), 1f);
		AudioController.SetCategoryVolume(CommonDefine.SoundTypeName.SFX.ToString(), 1f);
	}

	public static AudioClip loadButtonSFX()
	{
		return AudioController.GetAudioClip(CommonDefine.ButtonSFX);
	}

	public static void playSFX(string audioID, float volume = 1f)
	{
		AudioController.Play(audioID, volume);
	}
}

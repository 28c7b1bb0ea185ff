// Stand-in for the audio library's AudioController (ClockStone Audio Toolkit): not that library.
// Nothing is heard here. Each category keeps the volume it is set to, a sound's clip is a named
// placeholder, and a sound that plays is written to the log.
using System.Collections.Generic;
using UnityEngine;

public static class AudioController
{
	static readonly Dictionary<string, float> categoryVolumes = new Dictionary<string, float>();

	public static void SetCategoryVolume(string category, float volume)
	{
		categoryVolumes[category] = volume;
	}

	public static float GetCategoryVolume(string category)
	{
		float volume;
		return categoryVolumes.TryGetValue(category, out volume) ? volume : 1f;
	}

	public static AudioClip GetAudioClip(string audioID)
	{
		return new AudioClip { name = audioID };
	}

	public static void Play(string audioID, float volume)
	{
		Debug.Log("play sound " + audioID + " at volume " + volume);
	}
}

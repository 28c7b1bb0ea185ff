using FairyGUI;
using UnityEngine;
using Spine;
using Spine.Unity;

/// <summary>
/// Playing, chaining and clearing animations, and bone positions in UI space.
/// </summary>
public static class SkeletonAnimation_Extension
{
	/// <summary>
	/// Plays the animation on the track after delay seconds.
	/// </summary>
	public static TrackEntry setAnimationForTrack(this SkeletonAnimation skeletonAnimation, int trackIndex, string animationName, bool loop, float delay = 0f)
	{
		TrackEntry entry = skeletonAnimation.state.SetAnimation(trackIndex, animationName, loop);
		entry.Delay = delay;
		return entry;
	}

	/// <summary>
	/// Plays the animation and returns its duration.
	/// </summary>
	public static float setAnimation(this SkeletonAnimation skeletonAnimation, string animationName, bool loop, int trackIndex = 0, float delay = 0f)
	{
		return skeletonAnimation.setAnimationForTrack(trackIndex, animationName, loop, delay).Animation.Duration;
	}

	/// <summary>
	/// Plays the animations one after another; the last one loops.
	/// </summary>
	public static void runSeriesAnimation(this SkeletonAnimation skeletonAnimation, string[] animationNames)
	{
		for (int i = 0; i < animationNames.Length; i++)
		{
			bool loop = i == animationNames.Length - 1;
			if (i == 0)
			{
				skeletonAnimation.state.SetAnimation(0, animationNames[i], loop);
			}
			else
			{
				skeletonAnimation.state.AddAnimation(0, animationNames[i], loop, 0f);
			}
		}
	}

	public static void clearTracks(this SkeletonAnimation skeletonAnimation)
	{
		skeletonAnimation.state.ClearTracks();
	}

	public static Bone getBoneByName(this SkeletonAnimation skeletonAnimation, string boneName)
	{
		return skeletonAnimation.skeleton.FindBone(boneName);
	}

	public static Vector2 getBonePosition(this SkeletonAnimation skeletonAnimation, GGraph graph, string boneName)
	{
		return skeletonAnimation.getBonePosition(graph, skeletonAnimation.getBoneByName(boneName));
	}

	/// <summary>
	/// The bone's place in the space where the graph's xy is measured.
	/// </summary>
	public static Vector2 getBonePosition(this SkeletonAnimation skeletonAnimation, GGraph graph, Bone bone)
	{
		Vector2 world = GameObjectConvert.convertToWorldSpace(skeletonAnimation, new Vector2(bone.WorldX, bone.WorldY));
		return FairyGUIConvert.convertToNodeSpace(graph, world);
	}
}

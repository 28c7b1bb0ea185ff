using FairyGUI;
using UnityEngine;

namespace Spine.Unity
{
	/// <summary>
	/// Makes a Spine animation shown in a UI graph.
	/// </summary>
	public static class SkeletonAnimation_Init
	{
		/// <summary>
		/// The animation of the named skeleton, held by the given graph or, when it is null, by a
		/// new graph that the caller adds to the tree. scale is the display scale of the skeleton.
		/// </summary>
		public static SkeletonAnimation getSkeletonAnimationGGraph(string name, float scale, GGraph graph = null)
		{
			GameObject go = new GameObject(name);
			SkeletonAnimation skeletonAnimation = go.AddComponent<SkeletonAnimation>();
			skeletonAnimation.skeletonDataAsset = SkeletonAnimation_Static.getBundleSkeletonDataAsset(name, scale);
			skeletonAnimation.Initialize(false);
			skeletonAnimation.graph = graph != null ? graph : new GGraph();
			skeletonAnimation.graph.SetNativeObject(new GoWrapper(go));
			return skeletonAnimation;
		}
	}
}

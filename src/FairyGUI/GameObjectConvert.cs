using Spine.Unity;
using UnityEngine;

namespace FairyGUI
{
	/// <summary>
	/// From an engine object's space (y up) to world (root) space.
	/// </summary>
	public static class GameObjectConvert
	{
		public static Vector2 convertToWorldSpace(SkeletonAnimation skeletonAnimation, Vector2 position)
		{
			return skeletonAnimation.graph.LocalToRoot(new Vector2(position.x, -position.y), GRoot.inst);
		}
	}
}

using UnityEngine;

namespace FairyGUI
{
	/// <summary>
	/// Between world (root) space and an object's space, and the release of a graph's engine
	/// object.
	/// </summary>
	public static class FairyGUIConvert
	{
		/// <summary>
		/// Disposes the engine object (a Spine animation) that the graph holds.
		/// </summary>
		public static void NativeObjectDispose(GGraph graph)
		{
			graph.SetNativeObject(null);
		}

		/// <summary>
		/// A world point in the space where the object's xy is measured.
		/// </summary>
		public static Vector2 convertToNodeSpace(GObject target, Vector2 worldPosition)
		{
			return target.parent == null ? worldPosition : target.parent.RootToLocal(worldPosition, GRoot.inst);
		}
	}
}

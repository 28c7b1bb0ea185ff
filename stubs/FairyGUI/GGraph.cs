// Stand-in for FairyGUI.GGraph: a plain shape, and the holder of an engine object (SetNativeObject)
// that the game puts Spine animations in.
using UnityEngine;

namespace FairyGUI
{
	public class GGraph : GObject
	{
		public Color color = Color.white;

		/// <summary>The wrapper set by SetNativeObject, or null.</summary>
		public new GoWrapper displayObject { get; private set; }

		/// <summary>Holds the wrapper; a wrapper it held before is disposed.</summary>
		public void SetNativeObject(GoWrapper wrapper)
		{
			if (displayObject != null && displayObject != wrapper)
				displayObject.Dispose();
			displayObject = wrapper;
		}

		public void DrawRect(float aWidth, float aHeight, int lineSize, Color lineColor, Color fillColor)
		{
			SetSize(aWidth, aHeight);
			color = fillColor;
		}
	}
}

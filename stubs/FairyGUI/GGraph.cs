// Stand-in for FairyGUI.GGraph: a plain shape, and the holder the game puts Spine animations in.
using UnityEngine;

namespace FairyGUI
{
	public class GGraph : GObject
	{
		public Color color = Color.white;

		public void DrawRect(float aWidth, float aHeight, int lineSize, Color lineColor, Color fillColor)
		{
			SetSize(aWidth, aHeight);
			color = fillColor;
		}
	}
}

// Stand-in for FairyGUI.NGraphics, what draws a display object: nothing is drawn here. sortingLayer
// names the sorting layer that the UI is drawn in.
namespace FairyGUI
{
	public class NGraphics
	{
		public static string sortingLayer = "Default";
	}
}

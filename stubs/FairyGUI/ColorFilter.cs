// Stand-in for FairyGUI.ColorFilter: not FairyGUI. Nothing is drawn; it keeps the saturation
// adjustment it was given (-1 grey to 1).
namespace FairyGUI
{
	public class ColorFilter : IFilter
	{
		public float saturation { get; private set; }

		public void AdjustSaturation(float sat)
		{
			saturation = sat;
		}
	}
}

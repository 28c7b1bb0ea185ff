// Stand-in for FairyGUI.GSlider: a value between min and max that the player can drag.
namespace FairyGUI
{
	public class GSlider : GComponent
	{
		public double min;
		public double max = 100;
		public double value;
		public EventListener onChanged;

		public GSlider()
		{
			onChanged = new EventListener(this, "onChanged");
		}
	}
}

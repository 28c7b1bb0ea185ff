// Stand-in for FairyGUI.GProgressBar: a value between min and max; the bar's art is not drawn.
using DG.Tweening;

namespace FairyGUI
{
	public class GProgressBar : GComponent
	{
		public double min;
		public double max = 100;
		public double value;

		public Tweener TweenValue(double endValue, float duration)
		{
			return DOTween.To(() => (float)value, v => value = v, (float)endValue, duration).SetTarget(this);
		}
	}
}

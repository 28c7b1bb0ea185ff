// Stand-in for DOTween's ease curves (DG.Tweening): progress 0..1 in, eased progress out.
using System;

namespace DG.Tweening
{
	static class EaseMath
	{
		internal static float Evaluate(Ease ease, float p)
		{
			switch (ease)
			{
				case Ease.Linear:
					return p;
				case Ease.InOutSine:
					return (float)(-0.5 * (Math.Cos(Math.PI * p) - 1));
				case Ease.OutQuart:
					return 1f - (1f - p) * (1f - p) * (1f - p) * (1f - p);
				default:
					return p * (2f - p);
			}
		}
	}
}

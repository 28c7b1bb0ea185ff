// Stand-in for DOTween's Tweener (DG.Tweening): moves one value from where it is when the run starts
// to its end value.
using System;

namespace DG.Tweening
{
	public class Tweener : Tween
	{
		readonly Action startup;
		readonly Action<float> apply;

		internal Tweener(Action startup, Action<float> apply)
		{
			this.startup = startup;
			this.apply = apply;
		}

		internal override void Startup()
		{
			startup();
		}

		internal override void Apply(float progress)
		{
			apply(progress);
		}
	}
}

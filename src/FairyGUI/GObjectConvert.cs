/*
 * Wraps FairyGUI's scale, fade, Y-move and resize tweens. When isIndependentUpdate is true, each
 * tween runs apart from Unity's time scale, so it keeps moving while the game is paused with
 * timeScale 0.
 */
using DG.Tweening;
using UnityEngine;

namespace FairyGUI
{
	/// <summary>
	/// The object's tweens with the choice of an update independent of the game's time scale.
	/// </summary>
	public static class GObjectConvert
	{
		public static Tweener DoTweenScale(this GObject target, Vector2 endValue, float duration, bool isIndependentUpdate = false)
		{
			// With false, the default, the tween follows Time.timeScale as usual.
			return target.TweenScale(endValue, duration).SetUpdate(isIndependentUpdate);
		}

		public static Tweener DoTweenFade(this GObject target, float endValue, float duration, bool isIndependentUpdate = false)
		{
			return target.TweenFade(endValue, duration).SetUpdate(isIndependentUpdate);
		}

		public static Tweener DoTweenMoveY(this GObject target, float endValue, float duration, bool isIndependentUpdate = false)
		{
			return target.TweenMoveY(endValue, duration).SetUpdate(isIndependentUpdate);
		}

		public static Tweener DoTweenResize(this GObject target, Vector2 endValue, float duration, bool isIndependentUpdate = false)
		{
			return target.TweenResize(endValue, duration).SetUpdate(isIndependentUpdate);
		}
	}
}

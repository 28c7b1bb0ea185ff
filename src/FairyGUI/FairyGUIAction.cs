using DG.Tweening;
using UnityEngine;

namespace FairyGUI
{
	/// <summary>
	/// Tween actions on UI objects: sequences tied to an object, stopping them by object or tag,
	/// fades, delays, jumps, bezier eases and the callbacks that hide or remove an object.
	/// </summary>
	public static class FairyGUIAction
	{
		/// <summary>
		/// A sequence tied to the object, so stopAllActions on it stops the sequence too.
		/// </summary>
		public static Sequence CreateSequence(this GObject target, UpdateType updateType = UpdateType.Normal, bool isIndependentUpdate = false)
		{
			return DOTween.Sequence().SetTarget(target).SetUpdate(updateType, isIndependentUpdate);
		}

		/// <summary>
		/// Kills every tween tied to the object; complete runs them to their end first.
		/// </summary>
		public static void stopAllActions(this GObject target, bool complete = true)
		{
			DOTween.Kill(target, complete);
		}

		public static Tweener runAlphaAction(this GObject target, float alpha, float duration)
		{
			return target.TweenFade(alpha, duration);
		}

		public static Sequence runDelayAction(GObject target, float delay, TweenCallback callback)
		{
			return target.CreateSequence().AppendInterval(delay).AppendCallback(callback);
		}

		/// <summary>
		/// Moves the object to endValue in numJumps arcs of jumpPower height (negative is upward on
		/// screen).
		/// </summary>
		public static Sequence DOJump(GObject target, Vector3 endValue, float jumpPower, int numJumps, float duration)
		{
			Vector2 start = target.xy;
			float progress = 0f;
			Sequence sequence = target.CreateSequence();
			sequence.Append(DOTween.To(() => progress, x =>
			{
				progress = x;
				float arc = Mathf.Sin(progress * numJumps * Mathf.PI);
				target.xy = new Vector2(start.x + (endValue.x - start.x) * progress, start.y + (endValue.y - start.y) * progress + Mathf.Abs(arc) * jumpPower);
			}, 1f, duration).SetEase(Ease.Linear));
			return sequence;
		}

		public static TweenCallback hideCallBack(GObject target)
		{
			return () => target.visible = false;
		}

		public static TweenCallback removeCallBack(GObject target)
		{
			return () => target.RemoveFromParent();
		}

		/// <summary>
		/// Eases the tween along the cubic bezier from (0,0) to (1,1) with control points (x1,y1)
		/// and (x2,y2).
		/// </summary>
		public static T setCurveEase<T>(this T tween, float x1, float y1, float x2, float y2) where T : Tween
		{
			return tween.SetEase((time, duration, overshoot, period) =>
			{
				float x = duration <= 0f ? 1f : Mathf.Clamp01(time / duration);
				float lo = 0f, hi = 1f, t = x;
				for (int i = 0; i < 20; i++)
				{
					t = (lo + hi) / 2f;
					if (Bezier(t, x1, x2) < x)
						lo = t;
					else
						hi = t;
				}
				return Bezier(t, y1, y2);
			});
		}

		private static float Bezier(float t, float p1, float p2)
		{
			float u = 1f - t;
			return 3f * u * u * t * p1 + 3f * u * t * t * p2 + t * t * t;
		}
	}
}

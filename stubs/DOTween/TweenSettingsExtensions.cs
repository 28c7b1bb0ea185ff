// Stand-in for DOTween's chained settings (DG.Tweening): target, ease, callbacks and the Sequence
// builders.
namespace DG.Tweening
{
	public static class TweenSettingsExtensions
	{
		public static T SetTarget<T>(this T t, object target) where T : Tween
		{
			t.target = target;
			return t;
		}

		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			t.easeFunction = null;
			return t;
		}

		public static T SetEase<T>(this T t, EaseFunction customEase) where T : Tween
		{
			t.easeFunction = customEase;
			return t;
		}

		/// <summary>Every tween here runs on the engine's frame, so the choice changes nothing.</summary>
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
		{
			return t;
		}

		/// <summary>
		/// Both arguments are ignored in this stub, unlike DOTween, which sets the update loop and
		/// whether the tween follows the time scale.
		/// </summary>
		public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate = false) where T : Tween
		{
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}

		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onUpdate = action;
			return t;
		}

		public static Sequence Append(this Sequence s, Tween t)
		{
			return s.Append(t);
		}

		public static Sequence Join(this Sequence s, Tween t)
		{
			return s.Join(t);
		}

		public static Sequence AppendInterval(this Sequence s, float interval)
		{
			return s.AppendInterval(interval);
		}

		public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
		{
			return s.Insert(s.duration, callback);
		}
	}
}

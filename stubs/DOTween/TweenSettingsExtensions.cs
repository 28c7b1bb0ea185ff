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

		public static T SetId<T>(this T t, object id) where T : Tween
		{
			t.id = id;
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

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			t.delay = delay;
			return t;
		}

		/// <summary>Every tween here runs on the engine's frame, so the choice changes nothing.</summary>
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
		{
			return t;
		}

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

		public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onKill = action;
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

		public static Sequence Insert(this Sequence s, float atPosition, Tween t)
		{
			return s.Insert(atPosition, t);
		}

		public static Sequence AppendInterval(this Sequence s, float interval)
		{
			return s.AppendInterval(interval);
		}

		public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
		{
			return s.Insert(s.duration, callback);
		}

		public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback)
		{
			return s.Insert(atPosition, callback);
		}
	}
}

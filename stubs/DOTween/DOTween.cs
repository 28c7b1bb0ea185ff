// Stand-in for DOTween (DG.Tweening), the tween library: not DOTween. It keeps the playing tweens and
// advances them on every frame of the engine stand-in (UnityEngine.Engine.OnFrame).
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		static readonly List<Tween> playing = new List<Tween>();

		static DOTween()
		{
			Engine.OnFrame += Update;
		}

		/// <summary>
		/// Every argument is ignored here, and SetCapacity below does nothing, unlike DOTween,
		/// whose Init applies the recycling, safe-mode and log settings.
		/// </summary>
		public static IDOTweenInit Init(bool recycleAllByDefault = false, bool useSafeMode = true, LogBehaviour logBehaviour = LogBehaviour.ErrorsOnly)
		{
			return new DOTweenInit();
		}

		public static Sequence Sequence()
		{
			return Add(new Sequence());
		}

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return To(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t);
		}

		public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
		{
			return To(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t);
		}

		public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			return To(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t);
		}

		public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
		{
			return To(getter, setter, endValue, duration, (a, b, t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t));
		}

		static Tweener To<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, System.Func<T, T, float, T> lerp)
		{
			T start = default(T);
			var tweener = new Tweener(() => start = getter(), t => setter(lerp(start, endValue, t)));
			tweener.duration = duration;
			return Add(tweener);
		}

		/// <summary>Kills every tween whose target or id is the given object.</summary>
		public static int Kill(object targetOrId, bool complete = false)
		{
			var found = playing.FindAll(t => Equals(t.target, targetOrId) || Equals(t.id, targetOrId));
			foreach (var t in found)
				t.Kill(complete);
			return found.Count;
		}

		static T Add<T>(T tween) where T : Tween
		{
			playing.Add(tween);
			return tween;
		}

		internal static void Remove(Tween tween)
		{
			playing.Remove(tween);
		}

		static void Update(float deltaTime)
		{
			foreach (var t in playing.ToArray())
			{
				if (t.active && t.Update(deltaTime))
					t.Finish();
			}
		}

		class DOTweenInit : IDOTweenInit
		{
			public IDOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity)
			{
				return this;
			}
		}
	}
}

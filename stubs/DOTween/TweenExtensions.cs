// Stand-in for DOTween's controls (DG.Tweening): play, pause, kill and the state queries.
namespace DG.Tweening
{
	public static class TweenExtensions
	{
		public static T Play<T>(this T t) where T : Tween
		{
			t.playing = true;
			return t;
		}

		public static T Pause<T>(this T t) where T : Tween
		{
			t.playing = false;
			return t;
		}

		public static void Kill(this Tween t, bool complete = false)
		{
			t.Kill(complete);
		}

		public static void Complete(this Tween t)
		{
			t.Kill(true);
		}

		public static bool IsActive(this Tween t)
		{
			return t != null && t.active;
		}

		public static bool IsPlaying(this Tween t)
		{
			return t.active && t.playing;
		}

		/// <summary>
		/// includeLoops is ignored here; DOTween multiplies by the loop count when it is true.
		/// </summary>
		public static float Duration(this Tween t, bool includeLoops = true)
		{
			return t.duration;
		}

		public static float Elapsed(this Tween t, bool includeLoops = true)
		{
			return t.elapsed;
		}
	}
}

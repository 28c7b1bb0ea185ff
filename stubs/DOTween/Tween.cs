// Stand-in for DOTween's Tween (DG.Tweening): a timed change with an ease and callbacks.
// Update is driven by DOTween's frame hook, or by the Sequence that holds it.
using System;

namespace DG.Tweening
{
	public abstract class Tween
	{
		public object target;
		public object id;
		public float timeScale = 1f;

		internal float duration;
		internal float elapsed;
		internal bool active = true;
		internal bool playing = true;
		internal bool started;
		internal Ease ease = Ease.OutQuad;
		internal EaseFunction easeFunction;
		internal TweenCallback onComplete;
		internal TweenCallback onUpdate;
		internal Sequence sequence;

		/// <summary>Length inside a sequence.</summary>
		internal float FullDuration
		{
			get { return duration; }
		}

		/// <summary>Advances by the frame's time; true once the end is reached.</summary>
		internal bool Update(float deltaTime)
		{
			if (!playing)
				return false;
			elapsed += deltaTime * timeScale;
			Goto(Math.Min(elapsed, duration));
			return elapsed >= duration;
		}

		/// <summary>Puts the tween at the given time of its run.</summary>
		internal virtual void Goto(float time)
		{
			if (!started)
			{
				started = true;
				Startup();
			}
			float p = duration <= 0f ? 1f : Math.Min(1f, Math.Max(0f, time / duration));
			Apply(Eased(p));
			if (onUpdate != null)
				onUpdate();
		}

		internal virtual void Startup()
		{
		}

		internal abstract void Apply(float progress);

		float Eased(float p)
		{
			if (easeFunction != null)
				return easeFunction(p * duration, duration, 0f, 0f);
			return EaseMath.Evaluate(ease, p);
		}

		/// <summary>Ends a run that reached its end: completes, then kills.</summary>
		internal void Finish()
		{
			if (!active)
				return;
			if (onComplete != null)
				onComplete();
			Kill(false);
		}

		internal void Kill(bool complete)
		{
			if (!active)
				return;
			if (complete)
			{
				Goto(duration);
				active = false;
				if (onComplete != null)
					onComplete();
			}
			active = false;
			DOTween.Remove(this);
		}
	}
}

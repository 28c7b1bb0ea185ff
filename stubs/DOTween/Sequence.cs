// Stand-in for DOTween's Sequence (DG.Tweening): tweens, intervals and callbacks on one time line.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
	public class Sequence : Tween
	{
		class Entry
		{
			public float position;
			public Tween tween;
			public TweenCallback callback;
			public bool done;
		}

		readonly List<Entry> entries = new List<Entry>();
		float lastStart;

		internal Sequence()
		{
			ease = Ease.Linear;
		}

		internal Sequence Insert(float position, Tween tween)
		{
			DOTween.Remove(tween);
			tween.sequence = this;
			entries.Add(new Entry { position = position, tween = tween });
			lastStart = position;
			duration = Math.Max(duration, position + tween.FullDuration);
			return this;
		}

		internal Sequence Insert(float position, TweenCallback callback)
		{
			entries.Add(new Entry { position = position, callback = callback });
			duration = Math.Max(duration, position);
			return this;
		}

		internal Sequence Append(Tween tween)
		{
			return Insert(duration, tween);
		}

		internal Sequence Join(Tween tween)
		{
			float start = lastStart;
			Insert(start, tween);
			return this;
		}

		internal Sequence AppendInterval(float interval)
		{
			duration += interval;
			return this;
		}

		/// <summary>
		/// This is left empty, so a sequence's own ease never shapes its time line, unlike DOTween,
		/// where it eases the whole sequence.
		/// </summary>
		internal override void Apply(float progress)
		{
		}

		/// <summary>
		/// Entries marked done are never revisited, so a sequence here only runs forward and once,
		/// unlike DOTween, which can rewind, restart and loop it.
		/// </summary>
		internal override void Goto(float time)
		{
			started = true;
			foreach (var e in entries.ToArray())
			{
				if (!active)
					return;
				if (e.done || time < e.position)
					continue;
				if (e.callback != null)
				{
					e.done = true;
					e.callback();
					continue;
				}
				if (!e.tween.active)
				{
					e.done = true;
					continue;
				}
				float local = time - e.position;
				if (local < 0f)
					continue;
				e.tween.Goto(Math.Min(local, e.tween.duration));
				if (local >= e.tween.duration)
				{
					e.done = true;
					if (e.tween.onComplete != null)
						e.tween.onComplete();
					e.tween.active = false;
				}
			}
			if (onUpdate != null)
				onUpdate();
		}
	}
}

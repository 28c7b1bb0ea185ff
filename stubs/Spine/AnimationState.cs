// Stand-in for Spine's AnimationState (the Spine runtime), not Spine: tracks of named animations.
// There is no skeleton art, so any named animation plays for a placeholder duration on the
// frames (SkeletonAnimation.Update advances it): a looping one raises Complete each time round, another raises Complete
// and End at its end and leaves its track to the next queued animation. The key events that the
// skeleton's placeholder file gives an animation are raised when its time passes them.
using System.Collections.Generic;

namespace Spine
{
	public class AnimationState
	{
		public delegate void TrackEntryDelegate(TrackEntry trackEntry);

		public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

		/// <summary>How long any animation plays here, in seconds.</summary>
		public const float PlaceholderDuration = 1f;

		readonly Dictionary<int, TrackEntry> current = new Dictionary<int, TrackEntry>();
		readonly Dictionary<int, Queue<TrackEntry>> queued = new Dictionary<int, Queue<TrackEntry>>();

		public float TimeScale = 1f;

		public event TrackEntryDelegate Start;
		public event TrackEntryDelegate End;
		public event TrackEntryDelegate Complete;
		public event TrackEntryEventDelegate Event;

		readonly Spine.Unity.SkeletonDataAsset data;

		public AnimationState()
		{
		}

		public AnimationState(Spine.Unity.SkeletonDataAsset data)
		{
			this.data = data;
		}

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			Queue<TrackEntry> q;
			if (queued.TryGetValue(trackIndex, out q))
				q.Clear();
			var entry = new TrackEntry(trackIndex, animationName, loop, 0f);
			Begin(trackIndex, entry);
			return entry;
		}

		public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
		{
			if (!current.ContainsKey(trackIndex))
			{
				var first = new TrackEntry(trackIndex, animationName, loop, delay);
				Begin(trackIndex, first);
				return first;
			}
			Queue<TrackEntry> q;
			if (!queued.TryGetValue(trackIndex, out q))
				queued[trackIndex] = q = new Queue<TrackEntry>();
			var entry = new TrackEntry(trackIndex, animationName, loop, delay);
			q.Enqueue(entry);
			return entry;
		}

		public TrackEntry GetCurrent(int trackIndex)
		{
			TrackEntry e;
			return current.TryGetValue(trackIndex, out e) ? e : null;
		}

		public void ClearTrack(int trackIndex)
		{
			Queue<TrackEntry> q;
			if (queued.TryGetValue(trackIndex, out q))
				q.Clear();
			TrackEntry old;
			if (current.TryGetValue(trackIndex, out old))
			{
				current.Remove(trackIndex);
				RaiseEnd(old);
			}
		}

		public void ClearTracks()
		{
			foreach (var i in new List<int>(current.Keys))
				ClearTrack(i);
		}

		void Begin(int trackIndex, TrackEntry entry)
		{
			TrackEntry old;
			if (current.TryGetValue(trackIndex, out old))
				RaiseEnd(old);
			current[trackIndex] = entry;
			entry.RaiseStart();
			if (Start != null)
				Start(entry);
		}

		void RaiseEnd(TrackEntry entry)
		{
			entry.RaiseEnd();
			if (End != null)
				End(entry);
		}

		public void Update(float deltaTime)
		{
			foreach (var pair in new List<KeyValuePair<int, TrackEntry>>(current))
			{
				var entry = pair.Value;
				if (GetCurrent(pair.Key) != entry)
					continue;
				if (entry.Delay > 0f)
				{
					entry.Delay -= deltaTime * TimeScale * entry.TimeScale;
					continue;
				}
				float from = entry.TrackTime;
				entry.TrackTime += deltaTime * TimeScale * entry.TimeScale;
				RaiseEvents(entry, from);
				if (GetCurrent(pair.Key) != entry)
					continue;
				if (entry.TrackTime < entry.nextComplete)
					continue;
				entry.nextComplete += entry.Animation.Duration;
				entry.RaiseComplete();
				if (Complete != null)
					Complete(entry);
				if (entry.Loop || GetCurrent(pair.Key) != entry)
					continue;
				Queue<TrackEntry> q;
				if (queued.TryGetValue(pair.Key, out q) && q.Count > 0)
					Begin(pair.Key, q.Dequeue());
				else
					ClearTrack(pair.Key);
			}
		}

		void RaiseEvents(TrackEntry entry, float from)
		{
			if (data == null)
				return;
			float cycle = entry.nextComplete - entry.Animation.Duration;
			foreach (var key in data.EventsOf(entry.Animation.Name))
			{
				float at = cycle + key.Key;
				if (at > from && at <= entry.TrackTime)
				{
					var e = new Event(new EventData(key.Value));
					entry.RaiseEvent(e);
					if (Event != null)
						Event(entry, e);
				}
			}
		}
	}
}

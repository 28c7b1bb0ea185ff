// Stand-in for Spine's TrackEntry (the Spine runtime): one named animation playing on a track.
namespace Spine
{
	/// <summary>
	/// The animation's length is AnimationState.PlaceholderDuration, not the length from skeleton
	/// data that Spine's TrackEntry reports.
	/// </summary>
	public class TrackEntry
	{
		public int TrackIndex { get; private set; }
		public Animation Animation { get; private set; }
		public bool Loop;
		public float Delay;
		public float TrackTime;
		public float TimeScale = 1f;
		internal float nextComplete;

		public event AnimationState.TrackEntryDelegate Start;
		public event AnimationState.TrackEntryDelegate End;
		public event AnimationState.TrackEntryDelegate Complete;
		public event AnimationState.TrackEntryEventDelegate Event;

		internal TrackEntry(int trackIndex, string animationName, bool loop, float delay)
		{
			TrackIndex = trackIndex;
			Animation = new Animation(animationName, AnimationState.PlaceholderDuration);
			Loop = loop;
			Delay = delay;
			nextComplete = Animation.Duration;
		}

		internal void RaiseStart()
		{
			if (Start != null)
				Start(this);
		}

		internal void RaiseEnd()
		{
			if (End != null)
				End(this);
		}

		internal void RaiseEvent(Event e)
		{
			if (Event != null)
				Event(this, e);
		}

		internal void RaiseComplete()
		{
			if (Complete != null)
				Complete(this);
		}

		public override string ToString()
		{
			return Animation.Name;
		}
	}
}

// Stand-in for FairyGUI.Transition: an editor animation of a component. Its frames are art and are
// not played; it runs for its duration, then calls its hooks and the complete callback.
using System.Collections.Generic;

namespace FairyGUI
{
	public class Transition
	{
		public string name;
		public float timeScale = 1f;

		readonly GComponent owner;
		readonly float duration;
		readonly List<KeyValuePair<string, TransitionHook>> hooks = new List<KeyValuePair<string, TransitionHook>>();
		PlayCompleteCallback onComplete;
		int timesLeft;
		bool isPlaying;

		internal Transition(GComponent owner, string name, float duration)
		{
			this.owner = owner;
			this.name = name;
			this.duration = duration;
		}

		public bool playing
		{
			get { return isPlaying; }
		}

		public void Play()
		{
			Play(1, 0f, null);
		}

		public void Play(PlayCompleteCallback onComplete)
		{
			Play(1, 0f, onComplete);
		}

		/// <summary>times -1 plays until stopped.</summary>
		public void Play(int times, float delay, PlayCompleteCallback onComplete)
		{
			Stop(false, false);
			this.onComplete = onComplete;
			timesLeft = times;
			isPlaying = true;
			Timers.inst.Add(delay + duration / timeScale, 1, OnTime);
		}

		public void Stop()
		{
			Stop(true, false);
		}

		/// <summary>
		/// setToComplete is ignored here: no end values are applied, as FairyGUI would apply them.
		/// </summary>
		public void Stop(bool setToComplete, bool processCallback)
		{
			if (!isPlaying)
				return;
			isPlaying = false;
			Timers.inst.Remove(OnTime);
			var callback = onComplete;
			onComplete = null;
			if (processCallback && callback != null)
				callback();
		}

		public void SetHook(string label, TransitionHook callback)
		{
			hooks.Add(new KeyValuePair<string, TransitionHook>(label, callback));
		}

		void OnTime(object param)
		{
			// Each hook runs at the end of each round, whatever its label; FairyGUI calls a hook
			// when play reaches that label.
			foreach (var h in hooks.ToArray())
				h.Value();
			if (timesLeft > 0)
				timesLeft--;
			if (timesLeft != 0)
			{
				Timers.inst.Add(duration / timeScale, 1, OnTime);
				return;
			}
			isPlaying = false;
			var callback = onComplete;
			onComplete = null;
			if (callback != null)
				callback();
		}
	}
}

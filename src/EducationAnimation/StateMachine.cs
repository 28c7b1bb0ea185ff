using System.Collections.Generic;

namespace EducationAnimation
{
	/// <summary>
	/// A character's states by type and its triggers by name. Enter moves to the state of a type
	/// if the current state allows it; Update runs the triggers and the current state each frame;
	/// Stop stops the triggers and lets the current state go with its view.
	/// </summary>
	public class StateMachine
	{
		private readonly Dictionary<int, State> _states = new Dictionary<int, State>();

		private readonly Dictionary<string, Trigger> _triggers = new Dictionary<string, Trigger>();

		public State currentState { get; private set; }

		public void AddState(int type, State state)
		{
			state.type = type;
			_states[type] = state;
		}

		public void AddTrigger(string name, Trigger trigger)
		{
			_triggers[name] = trigger;
			trigger.Start();
		}

		public T GetTrigger<T>(string name) where T : Trigger
		{
			return (T)_triggers[name];
		}

		public void Enter(int type)
		{
			State nextState = _states[type];
			State previousState = currentState;
			if (previousState != null)
			{
				if (!previousState.IsValidNextState(nextState))
					return;
				previousState.WillExit(nextState, false);
			}
			currentState = nextState;
			nextState.DidEnter(previousState);
		}

		public void Update(float dt)
		{
			foreach (Trigger trigger in _triggers.Values)
				trigger.Update(dt);
			if (currentState != null)
				currentState.Update(dt);
		}

		public void Stop()
		{
			foreach (Trigger trigger in _triggers.Values)
				trigger.Stop();
			if (currentState != null)
				currentState.WillExit(null, true);
			currentState = null;
		}
	}
}

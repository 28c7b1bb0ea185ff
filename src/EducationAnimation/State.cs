namespace EducationAnimation
{
	/// <summary>
	/// A state of a character's state machine, known by its type. The machine calls WillExit on the
	/// state it leaves and DidEnter on the one it enters, and Update each frame on the current one;
	/// IsValidNextState tells whether the machine may move from this state to another.
	/// </summary>
	public class State
	{
		public int type;

		public virtual void DidEnter(State previousState)
		{
		}

		public virtual void WillExit(State nextState, bool disposed)
		{
		}

		public virtual void Update(float dt)
		{
		}

		public virtual bool IsValidNextState(State nextState)
		{
			return true;
		}
	}
}

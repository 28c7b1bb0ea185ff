namespace EducationAnimation
{
	/// <summary>
	/// Something that a state machine watches for while it runs: started when the machine takes
	/// it, updated each frame, stopped with the machine.
	/// </summary>
	public class Trigger
	{
		public virtual void Start()
		{
		}

		public virtual void Stop()
		{
		}

		public virtual void Update(float dt)
		{
		}
	}
}

// Stand-in for Spine's Event (the Spine runtime): a key event of an animation, from the skeleton's
// placeholder file.
namespace Spine
{
	public class Event
	{
		public EventData Data { get; private set; }
		public float Float;
		public string String;

		public Event(EventData data)
		{
			Data = data;
		}

		public override string ToString()
		{
			return Data.Name;
		}
	}
}

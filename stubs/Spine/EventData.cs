// Stand-in for Spine's EventData (the Spine runtime): the name of a key event.
namespace Spine
{
	public class EventData
	{
		public string Name { get; private set; }

		public EventData(string name)
		{
			Name = name;
		}
	}
}

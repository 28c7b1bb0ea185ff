// Stand-in for FairyGUI.EventContext: what a listener gets: the sender, the event type and its data.
namespace FairyGUI
{
	public class EventContext
	{
		public object sender;
		public string type;
		public object data;
		internal bool stopped;

		public void StopPropagation()
		{
			stopped = true;
		}
	}
}

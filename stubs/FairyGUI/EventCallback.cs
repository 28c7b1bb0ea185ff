// Stand-in for FairyGUI's event and callback delegates.
namespace FairyGUI
{
	public delegate void EventCallback0();

	public delegate void EventCallback1(EventContext context);

	public delegate void ListItemRenderer(int index, GObject item);

	public delegate string ListItemProvider(int index);

	public delegate void PlayCompleteCallback();

	public delegate void TransitionHook();

	public delegate void TimerCallback(object param);
}

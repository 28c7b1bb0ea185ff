// Stand-in for FairyGUI.Container, the display object that holds a component's children: not
// FairyGUI. It carries the touches that begin on the component.
namespace FairyGUI
{
	public class Container : DisplayObject
	{
		public EventListener onTouchBegin;

		public Container(GObject owner) : base(owner)
		{
			onTouchBegin = new EventListener(owner, "onTouchBegin");
		}
	}
}

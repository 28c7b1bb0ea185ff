// Stand-in for FairyGUI.DisplayObject, what the UI library draws an object with: not FairyGUI.
// Nothing is drawn here; it tells whether its object is disposed.
namespace FairyGUI
{
	public class DisplayObject
	{
		readonly GObject owner;

		public DisplayObject(GObject owner)
		{
			this.owner = owner;
		}

		public bool isDisposed
		{
			get { return owner.isDisposed; }
		}
	}
}

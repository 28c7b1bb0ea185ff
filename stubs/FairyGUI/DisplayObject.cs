// Stand-in for FairyGUI.DisplayObject, what the UI library draws an object with: not FairyGUI.
// Nothing is drawn here; it tells whether its object is disposed, and its engine object is gone
// (null) once it is. sortingLayerName is the sorting layer it would be drawn in.
namespace FairyGUI
{
	public class DisplayObject
	{
		readonly GObject owner;

		UnityEngine.GameObject _gameObject;

		public string sortingLayerName = NGraphics.sortingLayer;

		public DisplayObject(GObject owner)
		{
			this.owner = owner;
		}

		public UnityEngine.GameObject gameObject
		{
			get { return owner.isDisposed ? null : _gameObject ?? (_gameObject = new UnityEngine.GameObject(owner.name)); }
		}

		public bool isDisposed
		{
			get { return owner.isDisposed; }
		}
	}
}

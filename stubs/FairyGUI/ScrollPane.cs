// Stand-in for FairyGUI.ScrollPane: the scroll position of a list or component over its content,
// which is as tall and wide as the children reach.
using System;

namespace FairyGUI
{
	public class ScrollPane
	{
		readonly GComponent _owner;

		// The pane a touch drags; nothing drags here.
		public static ScrollPane draggingPane;
		float _posY;

		public EventListener onScroll;
		public EventListener onScrollEnd;
		public bool touchEffect = true;

		internal ScrollPane(GComponent owner)
		{
			_owner = owner;
			onScroll = new EventListener(this, "onScroll");
			onScrollEnd = new EventListener(this, "onScrollEnd");
		}

		public GComponent owner
		{
			get { return _owner; }
		}

		public float viewWidth { get { return _owner.width; } }
		public float viewHeight { get { return _owner.height; } }

		public float contentWidth
		{
			get
			{
				float w = 0f;
				foreach (var c in _owner.children)
					w = Math.Max(w, c.x + c.actualWidth);
				return w;
			}
		}

		public float contentHeight
		{
			get
			{
				float h = 0f;
				foreach (var c in _owner.children)
					h = Math.Max(h, c.y + c.actualHeight);
				return h;
			}
		}

		public float posY
		{
			get { return _posY; }
			set { SetPosY(value, false); }
		}

		public void SetPosY(float value, bool ani, bool setFirst = false)
		{
			float posY = Math.Max(0f, Math.Min(value, Math.Max(0f, contentHeight - viewHeight)));
			// As in FairyGUI, a position that stays the same scrolls nothing and ends no scroll.
			if (posY == _posY)
				return;
			_posY = posY;
			onScroll.Call();
			// An animated scroll ends at once here.
			if (ani)
				onScrollEnd.Call();
		}

		public void ScrollTop(bool ani = false)
		{
			SetPosY(0f, ani);
		}

		public void ScrollBottom(bool ani = false)
		{
			SetPosY(float.MaxValue, ani);
		}

		public void ScrollToView(GObject obj, bool ani = false, bool setFirst = false)
		{
			SetPosY(obj.y, ani);
		}
	}
}

// Stand-in for FairyGUI.GRoot: the one root of the shown UI, with its windows and popups, which a
// touch elsewhere hides. Each frame of the engine stand-in it updates the components on stage.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
	public class GRoot : GComponent
	{
		static GRoot _inst;

		readonly List<GObject> popups = new List<GObject>();

		public static GRoot inst
		{
			get
			{
				if (_inst == null)
				{
					_inst = new GRoot();
					Engine.OnFrame += dt => _inst.UpdateTree();
				}
				return _inst;
			}
		}

		GRoot()
		{
			name = "GRoot";
			SetSize(1080, 1920);
		}

		public void ShowWindow(Window win)
		{
			AddChild(win);
		}

		public void HideWindowImmediately(Window win)
		{
			HideWindowImmediately(win, false);
		}

		public void HideWindowImmediately(Window win, bool dispose)
		{
			if (win.parent == this)
				RemoveChild(win, dispose);
			else if (dispose)
				win.Dispose();
		}

		public void BringToFront(Window win)
		{
			SetChildIndex(win, numChildren - 1);
		}

		/// <summary>The uppermost window on the root, or null.</summary>
		public Window GetTopWindow()
		{
			for (int i = numChildren - 1; i >= 0; i--)
			{
				var w = GetChildAt(i) as Window;
				if (w != null)
					return w;
			}
			return null;
		}

		public void ShowPopup(GObject popup)
		{
			ShowPopup(popup, null);
		}

		public void ShowPopup(GObject popup, GObject target)
		{
			popups.Remove(popup);
			popups.Add(popup);
			AddChild(popup);
		}

		/// <summary>A player's touch of the object, as FairyGUI's stage hands it on: the popups shown
		/// after the one that holds it, or all when none does, hide; then its click goes up from it
		/// through its parents.</summary>
		public void Touch(GObject target)
		{
			int holder = -1;
			for (GObject obj = target; obj != null && holder < 0; obj = obj.parent)
				holder = popups.IndexOf(obj);
			for (int i = popups.Count - 1; i > holder; i--)
				HidePopup(popups[i]);
			target.onClick.BubbleCall();
		}

		/// <summary>Hides every popup.</summary>
		public void HidePopup()
		{
			foreach (var p in popups.ToArray())
				HidePopup(p);
		}

		public void HidePopup(GObject popup)
		{
			popups.Remove(popup);
			var w = popup as Window;
			if (w != null)
				w.Hide();
			else
				popup.RemoveFromParent();
		}
	}
}

// Stand-in for FairyGUI.Controller: named pages of a component, one selected at a time.
using System;
using System.Collections.Generic;

namespace FairyGUI
{
	public class Controller
	{
		public string name;
		public GComponent parent;
		public EventListener onChanged;

		readonly List<string> pageNames = new List<string>();
		int selected;
		int previous = -1;

		internal Controller(GComponent parent, string name, IEnumerable<string> pages)
		{
			this.parent = parent;
			this.name = name;
			pageNames.AddRange(pages);
			onChanged = new EventListener(this, "onChanged");
		}

		public int pageCount
		{
			get { return pageNames.Count; }
		}

		public int selectedIndex
		{
			get { return selected; }
			// Choosing a page here only stores it and calls onChanged, while FairyGUI also applies
			// the page to the gears of the parent's children.
			set
			{
				if (value < -1 || value >= pageNames.Count)
					throw new Exception("Invalid selected index " + value + " of controller " + name);
				if (selected == value)
					return;
				previous = selected;
				selected = value;
				onChanged.Call();
			}
		}

		/// <summary>A page name that the controller lacks selects the first page.</summary>
		public string selectedPage
		{
			get { return selected < 0 || selected >= pageNames.Count ? null : pageNames[selected]; }
			set
			{
				int i = pageNames.IndexOf(value);
				selectedIndex = i == -1 ? 0 : i;
			}
		}

		public int previsousIndex
		{
			get { return previous; }
		}

		/// <summary>Selects the page without calling onChanged.</summary>
		public void SetSelectedIndex(int value)
		{
			if (value < -1 || value >= pageNames.Count)
				throw new Exception("Invalid selected index " + value + " of controller " + name);
			previous = selected;
			selected = value;
		}

		public string GetPageName(int index)
		{
			return pageNames[index];
		}

		public bool HasPage(string aName)
		{
			return pageNames.Contains(aName);
		}
	}
}

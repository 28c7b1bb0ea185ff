// Stand-in for FairyGUI.GList: items made from the default item or the item provider's URL, drawn
// by the item renderer, kept in a pool when removed. A virtual list holds all its items here, one
// child an item, so child and item indexes are the same. A click on an item is the list's
// onClickItem.
using System.Collections.Generic;

namespace FairyGUI
{
	public class GList : GComponent
	{
		public string defaultItem;
		public ListItemRenderer itemRenderer;
		public ListItemProvider itemProvider;
		public EventListener onClickItem;

		// The item the last touch was on.
		public GObject touchItem { get; private set; }
		public int lineGap;
		public bool scrollItemToViewOnClick = true;

		// The last item put back is the first taken, so a list that is shrunk and grown again in one go
		// gets each item back at its own index, as a virtual list that refreshes once would.
		readonly Dictionary<string, Stack<GObject>> pool = new Dictionary<string, Stack<GObject>>();
		int _selectedIndex = -1;

		public GList()
		{
			onClickItem = new EventListener(this, "onClickItem");
			scrollPane = new ScrollPane(this);
		}

		public void SetVirtual()
		{
		}

		public int numItems
		{
			get { return numChildren; }
			set
			{
				while (numChildren > value)
					RemoveChildToPoolAt(numChildren - 1);
				for (int i = numChildren; i < value; i++)
					AddItemFromPool(itemProvider != null ? itemProvider(i) : null);
				if (itemRenderer != null)
				{
					for (int i = 0; i < value && i < numChildren; i++)
						itemRenderer(i, GetChildAt(i));
				}
			}
		}

		public int selectedIndex
		{
			get { return _selectedIndex; }
			set { _selectedIndex = value; }
		}

		public GObject GetFromPool(string url)
		{
			url = UIPackage.NormalizeURL(url ?? defaultItem);
			Stack<GObject> q;
			if (url != null && pool.TryGetValue(url, out q) && q.Count > 0)
			{
				var o = q.Pop();
				o.visible = true;
				return o;
			}
			return url == null ? null : UIPackage.CreateObjectFromURL(url);
		}

		public void ReturnToPool(GObject obj)
		{
			string url = obj.resourceURL;
			if (url == null)
				return;
			Stack<GObject> q;
			if (!pool.TryGetValue(url, out q))
				pool[url] = q = new Stack<GObject>();
			q.Push(obj);
		}

		public GObject AddItemFromPool()
		{
			return AddItemFromPool(null);
		}

		public GObject AddItemFromPool(string url)
		{
			var obj = GetFromPool(url);
			return obj == null ? null : AddChild(obj);
		}

		public void RemoveChildToPoolAt(int index)
		{
			ReturnToPool(RemoveChildAt(index));
		}

		public void ScrollToView(int index, bool ani = false, bool setFirst = false)
		{
			if (index >= 0 && index < numChildren)
				scrollPane.ScrollToView(GetChildAt(index), ani, setFirst);
		}

		public void ResizeToFit(int itemCount = int.MaxValue, int minSize = 0)
		{
		}

		public override GObject AddChildAt(GObject child, int index)
		{
			base.AddChildAt(child, index);
			child.onClick.Add(OnClickItem);
			return child;
		}

		public override GObject RemoveChildAt(int index, bool dispose = false)
		{
			GetChildAt(index).onClick.Remove(OnClickItem);
			if (_selectedIndex >= numChildren - 1)
				_selectedIndex = -1;
			return base.RemoveChildAt(index, dispose);
		}

		void OnClickItem(EventContext context)
		{
			_selectedIndex = GetChildIndex((GObject)context.sender);
			touchItem = (GObject)context.sender;
			onClickItem.Call(context.sender);
		}
	}
}

// Stand-in for FairyGUI.GComponent: an object with children (by name and index), controllers and
// transitions. Made from a package item, it builds them from the item's description, then calls
// ConstructFromXML, where the generated view classes read their children. OnUpdate runs each frame
// while the component is on stage.
using System.Collections.Generic;
using System.Linq;
using FairyGUI.Utils;

namespace FairyGUI
{
	public class GComponent : GObject
	{
		internal readonly List<GObject> children = new List<GObject>();
		internal readonly List<Controller> controllers = new List<Controller>();
		internal readonly List<Transition> transitions = new List<Transition>();

		/// <summary>
		/// This is only stored in this stub, while in FairyGUI it decides whether touches on the
		/// empty parts of the component hit it.
		/// </summary>
		public bool opaque = true;

		public ScrollPane scrollPane { get; internal set; }

		Container _rootContainer;

		public Container rootContainer
		{
			get { return _rootContainer ?? (_rootContainer = new Container(this)); }
		}

		public int numChildren
		{
			get { return children.Count; }
		}

		public List<Controller> Controllers
		{
			get { return controllers; }
		}

		/// <summary>
		/// This is always the component's own size in this stub, while FairyGUI gives the scroll
		/// pane's view size when there is a scroll pane, or the size less the margins.
		/// </summary>
		public float viewWidth
		{
			get { return width; }
		}

		public float viewHeight
		{
			get { return height; }
		}

		public GObject[] GetChildren()
		{
			return children.ToArray();
		}

		public GObject AddChild(GObject child)
		{
			return AddChildAt(child, children.Count);
		}

		public virtual GObject AddChildAt(GObject child, int index)
		{
			if (child.parent == this)
			{
				SetChildIndex(child, index);
				return child;
			}
			child.RemoveFromParent();
			children.Insert(System.Math.Min(index, HighestIndex(child)), child);
			child.parent = this;
			if (onStage)
				child.AddedToStage();
			return child;
		}

		public GObject RemoveChild(GObject child, bool dispose = false)
		{
			int i = children.IndexOf(child);
			if (i >= 0)
				RemoveChildAt(i, dispose);
			return child;
		}

		public virtual GObject RemoveChildAt(int index, bool dispose = false)
		{
			GObject child = children[index];
			bool wasOnStage = child.onStage;
			children.RemoveAt(index);
			child.parent = null;
			if (wasOnStage)
				child.RemovedFromStage();
			if (dispose)
				child.Dispose();
			return child;
		}

		public void RemoveChildren()
		{
			RemoveChildren(0, -1, false);
		}

		public void RemoveChildren(int beginIndex, int endIndex, bool dispose)
		{
			if (endIndex < 0 || endIndex >= children.Count)
				endIndex = children.Count - 1;
			for (int i = beginIndex; i <= endIndex; i++)
				RemoveChildAt(beginIndex, dispose);
		}

		public GObject GetChildAt(int index)
		{
			return children[index];
		}

		public GObject GetChild(string childName)
		{
			return children.FirstOrDefault(c => c.name == childName);
		}

		public int GetChildIndex(GObject child)
		{
			return children.IndexOf(child);
		}

		public void SetChildIndex(GObject child, int index)
		{
			int old = children.IndexOf(child);
			if (old < 0)
				return;
			children.RemoveAt(old);
			children.Insert(System.Math.Max(0, System.Math.Min(index, HighestIndex(child))), child);
		}

		/// <summary>The highest place the child, not among the children, may take: under the
		/// first child of a higher sorting order.</summary>
		int HighestIndex(GObject child)
		{
			int i = children.FindIndex(c => c.sortingOrder > child.sortingOrder);
			return i < 0 ? children.Count : i;
		}

		public Controller GetController(string controllerName)
		{
			return controllers.FirstOrDefault(c => c.name == controllerName);
		}

		public Controller GetControllerAt(int index)
		{
			return controllers[index];
		}

		public Transition GetTransition(string transitionName)
		{
			return transitions.FirstOrDefault(t => t.name == transitionName);
		}

		public Transition GetTransitionAt(int index)
		{
			return transitions[index];
		}

		/// <summary>Builds controllers, children and transitions from the package item, then calls
		/// ConstructFromXML with the item's description.</summary>
		public override void ConstructFromResource()
		{
			var xml = packageItem.xml;
			packageItem.owner.ApplySize(this, xml);
			sourceWidth = (int)width;
			sourceHeight = (int)height;
			foreach (var c in xml.Elements("controller"))
			{
				string pages = (string)c.Attribute("pages") ?? string.Empty;
				controllers.Add(new Controller(this, (string)c.Attribute("name"), pages.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries)));
			}
			var displayList = xml.Element("displayList");
			if (displayList != null)
			{
				foreach (var e in displayList.Elements())
					AddChild(packageItem.owner.CreateChild(e));
			}
			foreach (var t in xml.Elements("transition"))
			{
				string d = (string)t.Attribute("duration");
				transitions.Add(new Transition(this, (string)t.Attribute("name"), d == null ? 0f : float.Parse(d, System.Globalization.CultureInfo.InvariantCulture)));
			}
			if ((string)xml.Attribute("overflow") == "scroll")
				scrollPane = new ScrollPane(this);
			ConstructFromXML(new XML(xml));
		}

		public virtual void ConstructFromXML(XML xml)
		{
		}

		protected virtual void OnUpdate()
		{
		}

		internal void UpdateTree()
		{
			OnUpdate();
			foreach (var c in children.ToArray())
			{
				var com = c as GComponent;
				if (com != null && com.parent == this)
					com.UpdateTree();
			}
		}

		internal override void AddedToStage()
		{
			base.AddedToStage();
			foreach (var c in children.ToArray())
				c.AddedToStage();
		}

		internal override void RemovedFromStage()
		{
			base.RemovedFromStage();
			foreach (var c in children.ToArray())
				c.RemovedFromStage();
		}

		public override void Dispose()
		{
			if (isDisposed)
				return;
			foreach (var t in transitions)
				t.Stop(false, false);
			base.Dispose();
			foreach (var c in children.ToArray())
				c.Dispose();
		}
	}
}

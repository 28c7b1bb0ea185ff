// Stand-in for FairyGUI.EventListener: the callbacks of one event of one object; Call runs them in
// the order they were added, BubbleCall then goes on up through the object's parents.
using System.Collections.Generic;

namespace FairyGUI
{
	public class EventListener
	{
		readonly object owner;
		readonly string type;
		readonly List<System.Delegate> callbacks = new List<System.Delegate>();

		public EventListener(object owner, string type)
		{
			this.owner = owner;
			this.type = type;
			var obj = owner as GObject;
			if (obj != null)
				obj.listeners[type] = this;
		}

		public bool isEmpty
		{
			get { return callbacks.Count == 0; }
		}

		public void Add(EventCallback0 callback)
		{
			if (callback != null && !callbacks.Contains(callback))
				callbacks.Add(callback);
		}

		public void Add(EventCallback1 callback)
		{
			if (callback != null && !callbacks.Contains(callback))
				callbacks.Add(callback);
		}

		/// <summary>Clicks here reach no other object first, so a capture callback is one more callback.</summary>
		public void AddCapture(EventCallback1 callback)
		{
			Add(callback);
		}

		public void Remove(EventCallback0 callback)
		{
			callbacks.Remove(callback);
		}

		public void Remove(EventCallback1 callback)
		{
			callbacks.Remove(callback);
		}

		public void Set(EventCallback0 callback)
		{
			callbacks.Clear();
			Add(callback);
		}

		public void Set(EventCallback1 callback)
		{
			callbacks.Clear();
			Add(callback);
		}

		public void Clear()
		{
			callbacks.Clear();
		}

		public void Call()
		{
			Call(null);
		}

		public void Call(object data)
		{
			CallInternal(new EventContext { type = type, data = data });
		}

		/// <summary>Runs the callbacks of this event on the owner, then on each of its parents up to
		/// the root, as a touch goes up in FairyGUI, until a callback stops it.</summary>
		public void BubbleCall()
		{
			var context = new EventContext { type = type };
			EventListener listener;
			for (var obj = owner as GObject; obj != null && !context.stopped; obj = obj.parent)
				if (obj.listeners.TryGetValue(type, out listener))
					listener.CallInternal(context);
		}

		void CallInternal(EventContext context)
		{
			context.sender = owner;
			foreach (var d in callbacks.ToArray())
			{
				var c0 = d as EventCallback0;
				if (c0 != null)
					c0();
				else
					((EventCallback1)d)(context);
				if (context.stopped)
					break;
			}
		}
	}
}

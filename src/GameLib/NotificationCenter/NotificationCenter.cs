using System.Collections.Generic;

namespace GameLib.NotificationCenter
{
	/// <summary>
	/// Posts named notifications to the observers registered for that name. An observer is an
	/// object or a string key; one observer may register several callbacks under one name.
	/// </summary>
	public class NotificationCenter
	{
		private class Entry
		{
			public string Name;

			public object Observer;

			public NotificationDelegate Callback;
		}

		public static readonly NotificationCenter Default = new NotificationCenter();

		private readonly List<Entry> _entries = new List<Entry>();

		public void Register(string name, object observer, NotificationDelegate callback)
		{
			_entries.Add(new Entry { Name = name, Observer = observer, Callback = callback });
		}

		public void RemoveRegister(string name, object observer, NotificationDelegate callback = null)
		{
			_entries.RemoveAll(e => e.Name == name && Equals(e.Observer, observer) && (callback == null || e.Callback == callback));
		}

		public void RemoveRegister(object observer)
		{
			_entries.RemoveAll(e => Equals(e.Observer, observer));
		}

		/// <summary>
		/// Calls the observers at once; the last flag is taken as the callers pass it.
		/// </summary>
		public void Post(string name, object source = null, object dataObject = null, bool isAsync = false)
		{
			var message = new NotificationMessage { Name = name, Source = source, UserInfo = dataObject };
			foreach (var entry in _entries.FindAll(e => e.Name == name))
			{
				// A callback may remove others while the post runs: those are not called.
				if (_entries.Contains(entry))
					entry.Callback(message);
			}
		}
	}
}

// Stand-in for FairyGUI.Timers: callbacks after an interval, repeated a given number of times
// (0 = until removed), run on the engine stand-in's frames. A callback is known by its delegate.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
	public class Timers
	{
		class Item
		{
			public float interval;
			public int repeat;
			public object param;
			public float elapsed;
		}

		static Timers _inst;

		readonly Dictionary<TimerCallback, Item> items = new Dictionary<TimerCallback, Item>();

		public static Timers inst
		{
			get
			{
				if (_inst == null)
				{
					_inst = new Timers();
					Engine.OnFrame += _inst.Update;
				}
				return _inst;
			}
		}

		public void Add(float interval, int repeat, TimerCallback callback)
		{
			Add(interval, repeat, callback, null);
		}

		public void Add(float interval, int repeat, TimerCallback callback, object callbackParam)
		{
			items[callback] = new Item { interval = interval, repeat = repeat, param = callbackParam };
		}

		public void CallLater(TimerCallback callback)
		{
			Add(0.001f, 1, callback);
		}

		public void AddUpdate(TimerCallback callback)
		{
			Add(0f, 0, callback);
		}

		public void AddUpdate(TimerCallback callback, object callbackParam)
		{
			Add(0f, 0, callback, callbackParam);
		}

		public bool Exists(TimerCallback callback)
		{
			return items.ContainsKey(callback);
		}

		public void Remove(TimerCallback callback)
		{
			items.Remove(callback);
		}

		void Update(float deltaTime)
		{
			foreach (var pair in new List<KeyValuePair<TimerCallback, Item>>(items))
			{
				Item item;
				if (!items.TryGetValue(pair.Key, out item) || item != pair.Value)
					continue;
				item.elapsed += deltaTime;
				if (item.elapsed < item.interval)
					continue;
				item.elapsed = item.interval > 0f ? item.elapsed - item.interval : 0f;
				if (item.repeat > 0 && --item.repeat == 0)
					items.Remove(pair.Key);
				pair.Key(item.param);
			}
		}
	}
}

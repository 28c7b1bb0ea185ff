// The console host: it does the engine's part and no more. It boots the game through its start
// (the [RuntimeInitializeOnLoadMethod] methods), then reads commands from standard input, one a
// line, and prints what each did.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using FairyGUI;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			// Each run is a device of its own, unless the UNITY_PERSISTENT_DATA_PATH setting names one.
			if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")))
				Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "EducationUI-" + Guid.NewGuid().ToString("N")));
			if (args.Length > 0)
				GameServer.Server.Instance.Load(args[0]);
			// The device has played before: it holds the player's saved user record, with which the
			// start logs in.
			DataHandler<UserDataHandler>.Instance.SetSyncData(GameServer.Server.Instance.PlayerTable("user"));
			Engine.Boot(typeof(CommonConfig).Assembly);
			// Then the engine loads the first scene, the loading scene, and plays on while it logs in.
			PopupManager.Instance.ReloadLoadingScene();
			Engine.Tick(1f);
			Console.WriteLine("booted");
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
					continue;
				string arg = words.Length > 1 ? words[1] : string.Empty;
				switch (words[0])
				{
					case "tick":
						float seconds;
						if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
						{
							Console.WriteLine("usage: tick <seconds>");
							break;
						}
						Engine.Tick(seconds);
						Console.WriteLine("time {0:0.##}s, frame {1}", Time.time, Time.frameCount);
						break;
					case "requests":
						foreach (GameServer.ServerRequest request in GameServer.Server.Instance.Requests)
							Console.WriteLine(request);
						Console.WriteLine("{0} requests", GameServer.Server.Instance.Requests.Count);
						break;
					case "screen":
						PrintObject(GRoot.inst, string.Empty, -1);
						break;
					case "click":
						Click(arg);
						break;
					case "type":
						TypeText(arg);
						break;
					case "open":
						Open(arg);
						break;
					case "post":
						GameLib.NotificationCenter.NotificationCenter.Default.Post(arg);
						Console.WriteLine("posted {0}", arg);
						break;
					case "quit":
						Console.WriteLine("bye");
						return 0;
					default:
						Console.WriteLine("unknown command: {0}", words[0]);
						break;
				}
			}
			return 0;
		}

		/// <summary>One line an object: index, type, name, text or title, controller pages, list
		/// items, bar values; then its visible children, indented.</summary>
		static void PrintObject(GObject obj, string indent, int index)
		{
			string line = indent + (index >= 0 ? "#" + index + " " : string.Empty) + obj.GetType().Name + " " + obj.name;
			if (!string.IsNullOrEmpty(obj.text))
				line += " \"" + obj.text + "\"";
			var com = obj as GComponent;
			if (com != null)
			{
				foreach (var c in com.Controllers)
					line += " [" + c.name + "=" + c.selectedPage + "]";
			}
			var list = obj as GList;
			if (list != null)
				line += " items=" + list.numItems;
			var bar = obj as GProgressBar;
			if (bar != null)
				line += " value=" + bar.value + "/" + bar.max;
			if (!obj.touchable)
				line += " (untouchable)";
			Console.WriteLine(line);
			if (com == null)
				return;
			for (int i = 0; i < com.numChildren; i++)
			{
				var child = com.GetChildAt(i);
				if (child.visible)
					PrintObject(child, indent + "  ", i);
			}
		}

		/// <summary>Clicks the object at a path of child names or #index from the root, as a
		/// player would: only a visible, touchable object can be clicked; the popups it is not in
		/// hide, and the click goes up through its parents.</summary>
		static void Click(string path)
		{
			GObject obj = Find("click", path);
			if (obj == null)
				return;
			GRoot.inst.Touch(obj);
			Console.WriteLine("clicked {0}", path);
		}

		/// <summary>Types the rest of the line into the text input at the path, as a player's
		/// typing would: its text becomes what was typed.</summary>
		static void TypeText(string arg)
		{
			string[] words = arg.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			string path = words.Length > 0 ? words[0] : string.Empty;
			GObject obj = Find("type", path);
			if (obj == null)
				return;
			var input = obj as GTextInput;
			if (input == null)
			{
				Console.WriteLine("cannot type {0}: {1} is no text input", path, obj.name);
				return;
			}
			input.text = words.Length > 1 ? words[1] : string.Empty;
			Console.WriteLine("typed {0}", path);
		}

		/// <summary>The visible, touchable object at a path of child names or #index from the
		/// root; null, with a refusing line, where there is none.</summary>
		static GObject Find(string verb, string path)
		{
			GObject obj = GRoot.inst;
			foreach (string part in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				var com = obj as GComponent;
				int index;
				GObject child = null;
				if (com != null && part.StartsWith("#") && int.TryParse(part.Substring(1), out index))
					child = index < com.numChildren ? com.GetChildAt(index) : null;
				else if (com != null)
					child = com.GetChild(part);
				if (child == null || !child.visible || !child.touchable)
				{
					Console.WriteLine("cannot {0} {1}: no visible, touchable {2}", verb, path, part);
					return null;
				}
				obj = child;
			}
			return obj;
		}

		/// <summary>Constructs the game window of that class with the given words as its
		/// arguments and shows it through PopupManager.</summary>
		static void Open(string arg)
		{
			string[] words = arg.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				Console.WriteLine("usage: open <WindowClass> [args]");
				return;
			}
			var type = typeof(PopupManager).Assembly.GetTypes().FirstOrDefault(t => t.Name == words[0] && typeof(IPopupWindow).IsAssignableFrom(t) && !t.IsAbstract);
			if (type == null)
			{
				Console.WriteLine("no window class {0}", words[0]);
				return;
			}
			var args = words.Skip(1).ToArray();
			foreach (var ctor in type.GetConstructors())
			{
				var ps = ctor.GetParameters();
				if (args.Length > ps.Length || ps.Skip(args.Length).Any(p => !p.IsOptional))
					continue;
				var values = ps.Select((p, i) => i < args.Length ? ConvertArg(args[i], p.ParameterType) : p.DefaultValue).ToArray();
				PopupManager.Instance.ShowWindow((IPopupWindow)ctor.Invoke(values));
				Console.WriteLine("opened {0}", words[0]);
				return;
			}
			Console.WriteLine("no constructor of {0} takes {1} arguments", words[0], args.Length);
		}

		static object ConvertArg(string word, Type type)
		{
			if (type.IsEnum)
				return Enum.Parse(type, word);
			if (type == typeof(string) || type == typeof(object))
				return word;
			if (type.IsPrimitive)
				return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
			if (type == typeof(List<int>))
				return word.Split(',').Select(int.Parse).ToList();
			return LookUp(word, type);
		}

		/// <summary>A data object given by id: what the handler's lookup by id (a method of one int
		/// that gives that type) answers.</summary>
		static object LookUp(string word, Type type)
		{
			var lookup = type.Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				.FirstOrDefault(m => m.ReturnType == type && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(int));
			if (lookup == null)
				return null;
			object handler = lookup.DeclaringType.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).GetValue(null);
			return lookup.Invoke(handler, new object[] { int.Parse(word, CultureInfo.InvariantCulture) });
		}
	}
}

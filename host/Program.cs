// The console host: it does the engine's part and no more. It boots the game through its start
// (the [RuntimeInitializeOnLoadMethod] methods), then reads commands from standard input, one a
// line, and prints what each did.
using System;
using System.Globalization;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length > 0)
				GameServer.Server.Instance.Load(args[0]);
			Engine.Boot(typeof(CommonConfig).Assembly);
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
	}
}

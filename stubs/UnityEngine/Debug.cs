// Stand-in for the engine's log: lines go to standard error.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void LogWarningFormat(string format, params object[] args)
		{
			Console.Error.WriteLine(format, args);
		}
	}
}

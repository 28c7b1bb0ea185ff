// Stand-in for the engine's log: lines go to standard error, as far as Debug.logger lets them.

namespace UnityEngine
{
	public static class Debug
	{
		public static ILogger logger = new Logger();

		public static void Log(object message)
		{
			logger.Log(LogType.Log, message);
		}

		public static void LogFormat(string format, params object[] args)
		{
			logger.Log(LogType.Log, string.Format(format, args));
		}

		public static void LogError(object message)
		{
			logger.Log(LogType.Error, message);
		}

		public static void LogWarningFormat(string format, params object[] args)
		{
			logger.Log(LogType.Warning, string.Format(format, args));
		}
	}
}

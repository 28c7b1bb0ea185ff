// Stand-in for UnityEngine.Logger: a line is written to standard error while logging is on and its
// type is no less severe than filterLogType (Error, Assert, Warning, Log from most to least severe;
// exceptions always pass).
using System;

namespace UnityEngine
{
	public class Logger : ILogger
	{
		public bool logEnabled { get; set; }

		public LogType filterLogType { get; set; }

		public Logger()
		{
			logEnabled = true;
			filterLogType = LogType.Log;
		}

		public void Log(LogType logType, object message)
		{
			if (logEnabled && (logType == LogType.Exception || logType <= filterLogType))
				Console.Error.WriteLine(message);
		}
	}
}

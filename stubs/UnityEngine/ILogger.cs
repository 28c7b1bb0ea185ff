// Stand-in for UnityEngine.ILogger: the log that Debug writes through.
namespace UnityEngine
{
	public interface ILogger
	{
		bool logEnabled { get; set; }

		LogType filterLogType { get; set; }

		void Log(LogType logType, object message);
	}
}

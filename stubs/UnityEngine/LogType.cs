// Stand-in for UnityEngine.LogType: the kinds of log line, most severe first.
namespace UnityEngine
{
	public enum LogType
	{
		Error,
		Assert,
		Warning,
		Log,
		Exception
	}
}

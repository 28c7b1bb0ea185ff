// Stand-in for the BestHTTP library's log settings: not BestHTTP. Messages at Level or above go to
// standard error.
using System;

namespace BestHTTP
{
	public class Logger
	{
		public enum Loglevels
		{
			All,
			Information,
			Warning,
			Error,
			Exception,
			None
		}

		public Loglevels Level = Loglevels.Error;

		public void Log(Loglevels level, string message)
		{
			if (level >= Level && level < Loglevels.None)
				Console.Error.WriteLine("[BestHTTP] " + message);
		}
	}
}

// Part of the game-server stand-in (see Server.cs): one request as the server received it.
using System.Collections.Generic;

namespace GameServer
{
	public class ServerRequest
	{
		public readonly string Module;

		public readonly string Action;

		/// <summary>The params as JSON gives them: numbers are long or double.</summary>
		public readonly Dictionary<string, object> Params;

		public ServerRequest(string module, string action, Dictionary<string, object> parameters)
		{
			Module = module;
			Action = action;
			Params = parameters;
		}

		public override string ToString()
		{
			return Module + "/" + Action + " " + System.Text.Json.JsonSerializer.Serialize(Params);
		}
	}
}

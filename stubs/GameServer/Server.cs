// Stand-in for the game's server: not the real server, which is not rebuilt here. It holds one
// player's tables from a JSON data file (player.json beside this file is the sample), answers the
// login with those tables as its changeObject, and answers every other module/action with the answer
// that the data file gives for it: by default no error and no change. It can be told to answer an
// error code, it records every request it receives, and its clock advances with the game's clock.
// Messages are JSON texts: {"sequence", "module", "action", "params"} in, {"sequence", "time",
// "errorCode", "data"} out; a push is {"module", "action", "time", "data"}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace GameServer
{
	public class Server
	{
		public const string LoginModule = "User";

		public const string LoginAction = "login";

		public static readonly Server Instance = new Server();

		/// <summary>The sample player that ships beside this file.</summary>
		public static string SamplePath
		{
			get { return Path.Combine(AppContext.BaseDirectory, "GameServer", "player.json"); }
		}

		/// <summary>Every request received since the data file was loaded, oldest first.</summary>
		public readonly List<ServerRequest> Requests = new List<ServerRequest>();

		readonly Dictionary<string, int> errors = new Dictionary<string, int>();

		readonly List<Action<string>> connections = new List<Action<string>>();

		Dictionary<string, object> tables;

		Dictionary<string, object> answers;

		long startTime;

		float startedAt;

		Server()
		{
			Load(SamplePath);
		}

		/// <summary>Starts over with the player in the data file: its tables and answers, no requests
		/// recorded and no error codes set.</summary>
		public void Load(string path)
		{
			var data = (Dictionary<string, object>)Parse(File.ReadAllText(path));
			tables = Table(data, "tables");
			answers = Table(data, "answers");
			object time;
			startTime = data.TryGetValue("time", out time) ? (long)time : DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			startedAt = UnityEngine.Time.time;
			Requests.Clear();
			errors.Clear();
		}

		/// <summary>One of the player's tables, as the login answer hands it out.</summary>
		public Dictionary<string, object> PlayerTable(string name)
		{
			return Table(tables, name);
		}

		/// <summary>The server's clock in seconds.</summary>
		public int Time
		{
			get { return (int)(startTime + (long)(UnityEngine.Time.time - startedAt)); }
		}

		/// <summary>From now on, answers the module's action with this error code.</summary>
		public void AnswerError(string module, string action, int errorCode)
		{
			errors[module + "/" + action] = errorCode;
		}

		/// <summary>Sends a message to every open connection, unasked.</summary>
		public void Push(string module, string action, object data)
		{
			string text = JsonSerializer.Serialize(new Dictionary<string, object>
			{
				{"module", module}, {"action", action}, {"time", Time}, {"data", data}
			});
			foreach (Action<string> connection in connections.ToArray())
				connection(text);
		}

		internal void Connect(Action<string> connection)
		{
			connections.Add(connection);
		}

		internal void Disconnect(Action<string> connection)
		{
			connections.Remove(connection);
		}

		internal string Receive(string text)
		{
			var message = (Dictionary<string, object>)Parse(text);
			string module = (string)message["module"];
			string action = (string)message["action"];
			Requests.Add(new ServerRequest(module, action, Table(message, "params")));

			string name = module + "/" + action;
			var given = Table(answers, name);
			object errorCode;
			if (!given.TryGetValue("errorCode", out errorCode))
				errorCode = 0L;
			object data;
			if (!given.TryGetValue("data", out data))
				data = new Dictionary<string, object> { {"changeObject", new Dictionary<string, object>()} };
			int error;
			if (errors.TryGetValue(name, out error))
			{
				errorCode = error;
				data = new Dictionary<string, object>();
			}
			else if (module == LoginModule && action == LoginAction)
			{
				((Dictionary<string, object>)data)["changeObject"] = tables;
			}

			var answer = new Dictionary<string, object> { {"time", Time}, {"errorCode", errorCode}, {"data", data} };
			object sequence;
			if (message.TryGetValue("sequence", out sequence))
				answer["sequence"] = sequence;
			return JsonSerializer.Serialize(answer);
		}

		static Dictionary<string, object> Table(Dictionary<string, object> data, string key)
		{
			object value;
			return data.TryGetValue(key, out value) && value is Dictionary<string, object>
				? (Dictionary<string, object>)value
				: new Dictionary<string, object>();
		}

		static object Parse(string json)
		{
			using (var document = JsonDocument.Parse(json))
			{
				return ToObject(document.RootElement);
			}
		}

		static object ToObject(JsonElement element)
		{
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					var dictionary = new Dictionary<string, object>();
					foreach (JsonProperty property in element.EnumerateObject())
						dictionary[property.Name] = ToObject(property.Value);
					return dictionary;
				case JsonValueKind.Array:
					var list = new List<object>();
					foreach (JsonElement item in element.EnumerateArray())
						list.Add(ToObject(item));
					return list;
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
					long integer;
					return element.TryGetInt64(out integer) ? (object)integer : element.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}

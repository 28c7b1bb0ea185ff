using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using FairyGUI;
using GameHTTP;
using GameServer;
using UnityEngine;

/// <summary>
/// The game as the program starts it, for the tests that drive its screens: on a device that
/// played before (the server stand-in's player's saved user), the start runs, the first scene
/// loads and logs in, and the main screen shows.
/// </summary>
static class TestGame
{
	/// <summary>
	/// The server stand-in serves the test player, tests/TestPlayer.json.
	/// </summary>
	public static void LoadPlayer()
	{
		Server.Instance.Load(Path.Combine(AppContext.BaseDirectory, "TestPlayer.json"));
	}

	public static Dictionary<string, object> Json(string json)
	{
		return JsonParse.DeserializeObject<Dictionary<string, object>>(json);
	}

	public static void Boot()
	{
		DataHandler<UserDataHandler>.Instance.SetSyncData(Server.Instance.PlayerTable("user"));
		Engine.Boot(typeof(CommonConfig).Assembly);
		PopupManager.Instance.ReloadLoadingScene();
		Engine.Tick(0.2f);
	}

	/// <summary>
	/// Clears the stage; the start wired the socket manager's events, so the next test gets a
	/// manager of its own.
	/// </summary>
	public static void Stop()
	{
		GRoot.inst.RemoveChildren(0, -1, true);
		WebSocketManager.Instance.Clean();
		typeof(SingletonData<WebSocketManager>).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}
}

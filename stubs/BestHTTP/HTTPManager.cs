// Stand-in for the BestHTTP library's manager: not BestHTTP. There is no network: the messages that
// the transport classes here send go to the game-server stand-in (stubs/GameServer) in the same
// process, and this manager hands each answer back on the next frame of the engine stand-in.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BestHTTP
{
	public static class HTTPManager
	{
		public static Logger Logger = new Logger();

		static readonly List<Action> nextFrame = new List<Action>();

		static HTTPManager()
		{
			Engine.OnFrame += Update;
		}

		/// <summary>Runs the work on the next frame.</summary>
		internal static void OnNextFrame(Action work)
		{
			nextFrame.Add(work);
		}

		static void Update(float deltaTime)
		{
			Action[] due = nextFrame.ToArray();
			nextFrame.Clear();
			foreach (Action work in due)
				work();
		}
	}
}

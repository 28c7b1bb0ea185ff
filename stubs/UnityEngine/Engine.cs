// Stand-in for the Unity engine's player loop: not Unity. It does the engine's part that the game's
// code relies on: it runs every [RuntimeInitializeOnLoadMethod] method before the first scene and
// then plays frames. Each frame advances Time, calls Update on the active MonoBehaviours and lets
// the libraries that hook into the frame (tweens, timers, transport) advance.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 30f;

		/// <summary>Libraries that advance with the frame register here.</summary>
		public static event Action<float> OnFrame;

		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

		/// <summary>Runs every [RuntimeInitializeOnLoadMethod] method of the given assemblies, the
		/// BeforeSceneLoad ones first, as the engine does when the player starts.</summary>
		public static void Boot(params Assembly[] assemblies)
		{
			var methods = assemblies.SelectMany(a => a.GetTypes())
				.SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Select(m => new { m, a = m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>() })
				.Where(x => x.a != null)
				.OrderBy(x => x.a.loadType == RuntimeInitializeLoadType.BeforeSceneLoad ? 0 : 1)
				.ToList();
			foreach (var x in methods)
				x.m.Invoke(null, null);
		}

		/// <summary>Plays frames until the given game time has passed.</summary>
		public static void Tick(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i < frames; i++)
				Frame(FrameTime);
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.frameCount++;
			foreach (var b in behaviours.ToArray())
			{
				if (b.isActiveAndEnabled)
					b.Invoke("Update");
			}
			if (OnFrame != null)
				OnFrame(deltaTime);
		}

		internal static void Add(MonoBehaviour b)
		{
			behaviours.Add(b);
		}
	}
}

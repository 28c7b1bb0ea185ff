// Stand-in for UnityEngine.Time: the clock that the engine stand-in's frames advance.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;

		public static float time;

		public static int frameCount;
	}
}

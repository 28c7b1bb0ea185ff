// Stand-in for the engine's Mathf: the float helpers that the game calls.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public static int CeilToInt(float f)
		{
			return (int)Math.Ceiling(f);
		}
	}
}

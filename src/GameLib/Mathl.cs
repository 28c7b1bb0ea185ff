/*
 * Picks the larger or smaller of two longs, or rounds a double up.
 */
using System;

namespace GameLib
{
	/// <summary>
	/// Math on long counts.
	/// </summary>
	public static class Mathl
	{
		public static long Max(long a, long b)
		{
			return a > b ? a : b;
		}

		public static long Min(long a, long b)
		{
			return a < b ? a : b;
		}

		public static long CeilToLong(double value)
		{
			// 2.1 gives 3 and -2.9 gives -2.
			return (long)Math.Ceiling(value);
		}
	}
}

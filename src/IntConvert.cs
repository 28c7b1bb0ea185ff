using System;

/// <summary>
/// Random picks from a count.
/// </summary>
public static class IntConvert
{
	internal static readonly Random Random = new Random();

	/// <summary>
	/// A random index in [0, count).
	/// </summary>
	public static int toCCRandomIndex(this int count)
	{
		return count <= 0 ? 0 : Random.Next(count);
	}
}

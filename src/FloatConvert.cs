using System;

public static class FloatConvert
{
	private const float Epsilon = 1e-6f;

	/// <summary>
	/// A random value in [0, value).
	/// </summary>
	public static float toCCRandom01(this float value)
	{
		return (float)IntConvert.Random.NextDouble() * value;
	}

	public static bool isAbsZero(this float value)
	{
		return Math.Abs(value) < Epsilon;
	}
}

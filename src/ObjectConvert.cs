/*
 * Each converter checks the runtime type in turn: null gives the default, strings are parsed with
 * the invariant culture, and other IConvertible values go through Convert; toInt and toBool reuse
 * toLong, and every toMPString overload truncates to long first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Conversions of the plain objects read from JSON (long, double, string, bool, dictionary, list);
/// a null or unconvertible value gives the default. Called statically and as extension methods.
/// </summary>
public static class ObjectConvert
{
	/// <summary>
	/// Suffix for each power of 1000; the index is how many times toMPString divided by 1000.
	/// </summary>
	private static readonly string[] NumberUnits = { "", "K", "M", "B", "T" };

	public static bool isNull(this object value)
	{
		return value == null;
	}

	public static int toInt(this object value, int defaultValue = 0)
	{
		return (int)toLong(value, defaultValue);
	}

	public static long toLong(this object value, long defaultValue = 0)
	{
		if (value == null)
			return defaultValue;
		if (value is string)
		{
			long parsed;
			double real;
			// The integer parse comes first so large whole-number strings keep full precision;
			// "12.7" fails it, and the double parse then truncates it to 12.
			if (long.TryParse((string)value, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed))
				return parsed;
			if (double.TryParse((string)value, NumberStyles.Float, CultureInfo.InvariantCulture, out real))
				return (long)real;
			return defaultValue;
		}
		if (value is IConvertible)
		{
			try
			{
				// Convert.ToInt64 rounds a double to nearest with ties to even, so 2.5 gives 2; an
				// overflow or failed conversion is caught and yields the default.
				return Convert.ToInt64(value, CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
				return defaultValue;
			}
		}
		return defaultValue;
	}

	public static float toFloat(this object value, float defaultValue = 0f)
	{
		if (value == null)
			return defaultValue;
		double real;
		if (value is string)
			return double.TryParse((string)value, NumberStyles.Float, CultureInfo.InvariantCulture, out real) ? (float)real : defaultValue;
		if (value is IConvertible)
		{
			try
			{
				return Convert.ToSingle(value, CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
				return defaultValue;
			}
		}
		return defaultValue;
	}

	public static bool toBool(this object value, bool defaultValue = false)
	{
		if (value is bool)
			return (bool)value;
		if (value is string)
		{
			bool parsed;
			// A string other than "true" or "false" is read as a number, and nonzero means true;
			// the default is passed on to toLong as 1 or 0.
			return bool.TryParse((string)value, out parsed) ? parsed : toLong(value, defaultValue ? 1 : 0) != 0;
		}
		if (value is IConvertible)
			return toLong(value, defaultValue ? 1 : 0) != 0;
		return defaultValue;
	}

	public static string toString(this object value, string defaultValue = null)
	{
		if (value == null)
			return defaultValue;
		if (value is IFormattable)
			return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
		return value.ToString();
	}

	public static Dictionary<string, object> toDictionary(this object value, Dictionary<string, object> defaultValue = null)
	{
		return (value as Dictionary<string, object>) ?? defaultValue;
	}

	public static List<T> toList<T>(this object value)
	{
		var list = value as List<T>;
		if (list != null)
			return list;
		var items = value as List<object>;
		if (items == null)
			return null;
		// List elements that are not of type T become default(T); input that is neither kind of
		// list gives null.
		return items.ConvertAll(x => x is T ? (T)x : default(T));
	}

	/// <summary>
	/// A count as the game shows it: 999, 1.5K, 12.3M; one decimal below 100 of a unit.
	/// </summary>
	public static string toMPString(this long value)
	{
		double shown = Math.Abs((double)value);
		int unit = 0;
		// Example: 1234567 is divided twice to 1.234567 with unit "M", then floored to one decimal
		// as "1.2M"; 999999 stays at 999.999 with "K" and is floored to "999K".
		while (shown >= 1000 && unit < NumberUnits.Length - 1)
		{
			shown /= 1000;
			unit++;
		}
		if (unit > 0 && shown < 100)
			shown = Math.Floor(shown * 10) / 10;
		else
			shown = Math.Floor(shown);
		return (value < 0 ? "-" : "") + shown.ToString(CultureInfo.InvariantCulture) + NumberUnits[unit];
	}

	public static string toMPString(this int value)
	{
		return toMPString((long)value);
	}

	public static string toMPString(this float value)
	{
		return toMPString((long)value);
	}

	public static string toMPString(this double value)
	{
		return toMPString((long)value);
	}
}

/*
 * Writes a count of seconds as weeks, days, hours, minutes and seconds. Each formatter fixes its
 * first unit, style and unit count when it is made. GetFormatString takes the whole count of the
 * first unit, then each smaller unit's remainder until unitCount parts are written, and joins
 * them.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Writes a number of seconds as a time text: from the largest unit (or the one maxUnit names),
/// at most unitCount units, put in FormatString's {0}.
/// </summary>
public class DateTimeFormatter : IDisposable
{
	/// <summary>
	/// Seconds per unit, largest first, paired by index with UnitNames.
	/// </summary>
	private static readonly int[] UnitSeconds = { 604800, 86400, 3600, 60, 1 };

	private static readonly string[] UnitNames = { "w", "d", "h", "m", "s" };

	private static DateTimeFormatter _default;

	private readonly DateTimeFormatMaxUnit _maxUnit;

	private readonly DateTimeFormatType _type;

	private readonly int _unitCount;

	public string FormatString = "{0}";

	public static DateTimeFormatter Default
	{
		get
		{
			if (_default == null)
				_default = CreateFormatter(DateTimeFormatMaxUnit.Auto, DateTimeFormatType.Normal, 2);
			return _default;
		}
	}

	private DateTimeFormatter(DateTimeFormatMaxUnit maxUnit, DateTimeFormatType type, int unitCount)
	{
		_maxUnit = maxUnit;
		_type = type;
		_unitCount = unitCount;
	}

	public static DateTimeFormatter CreateFormatter(DateTimeFormatMaxUnit maxUnit, DateTimeFormatType type, int unitCount)
	{
		return new DateTimeFormatter(maxUnit, type, unitCount);
	}

	/// <summary>
	/// Normal writes "1h 5m", Space "1 h 5 m", Colon "01:05".
	/// </summary>
	public string GetFormatString(int seconds)
	{
		// Negative input counts as zero.
		seconds = Math.Max(0, seconds);
		int first = _maxUnit == DateTimeFormatMaxUnit.Auto ? 0 : (int)_maxUnit - 1;
		if (_maxUnit == DateTimeFormatMaxUnit.Auto)
		{
			// Auto steps down to the first unit not above seconds and stops at seconds itself, so
			// 3900 passes weeks and days and lands on hours.
			while (first < UnitSeconds.Length - 1 && seconds < UnitSeconds[first])
				first++;
		}
		var parts = new List<string>();
		for (int i = first; i < UnitSeconds.Length && parts.Count < _unitCount; i++)
		{
			// The first unit keeps the whole quotient; each later unit takes the remainder of the
			// unit above it. So 3900 gives 3900/3600 = 1 hour, then 3900%3600/60 = 5 minutes.
			int value = i == first ? seconds / UnitSeconds[i] : seconds % UnitSeconds[i - 1] / UnitSeconds[i];
			string unit = Common.LocalizedStringForKey(UnitNames[i], true);
			if (_type == DateTimeFormatType.Colon)
				parts.Add(value.ToString("00"));
			else if (_type == DateTimeFormatType.Space)
				parts.Add(value + " " + unit);
			else
				parts.Add(value + unit);
		}
		string time = string.Join(_type == DateTimeFormatType.Colon ? ":" : " ", parts);
		return string.Format(FormatString ?? "{0}", time);
	}

	public void Dispose()
	{
		FormatString = null;
	}
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Shared helpers: the log, the texts shown in the player's language, remaining-time texts and
/// the user defaults (the "main" records of UserDefaultsData's table, saved on the device).
/// </summary>
public static class Common
{
	private const string LanguageTableName = "config/language.json";

	private static readonly DateTime StartTime = DateTime.Now;

	private static Dictionary<string, object> _languageTable;

	public static void Log(string message)
	{
		Debug.Log(message);
	}

	/// <summary>
	/// The display object is drawn in that sorting layer, over or under the others.
	/// </summary>
	public static void ChangeGraphicsLayer(FairyGUI.DisplayObject displayObject, string sortingLayerName)
	{
		displayObject.sortingLayerName = sortingLayerName;
	}

	/// <summary>
	/// A profiling line: the message with the seconds since the program started.
	/// </summary>
	public static void PropertyTestLog(string message)
	{
		Log(message + (DateTime.Now - StartTime).TotalSeconds.ToString("0.000", CultureInfo.InvariantCulture));
	}

	public static string RemainingTimeHMS(int seconds, int unitCount = 3)
	{
		return RemainingTime(seconds, unitCount, 2, 4);
	}

	public static string RemainingTimeHM(int seconds, int unitCount = 2)
	{
		return RemainingTime(seconds, unitCount, 2, 3);
	}

	public static string RemainingTimeDHM(int seconds, int unitCount = 3)
	{
		return RemainingTime(seconds, unitCount, 1, 3);
	}

	public static string RemainingTimeWDH(int seconds, int unitCount = 3)
	{
		return RemainingTime(seconds, unitCount, 0, 2);
	}

	public static string RemainingTimeText(int seconds, int unitCount = 3)
	{
		return RemainingTime(seconds, unitCount, 1, 4);
	}

	public static string RemainingTimeAutoFormat(int seconds, SimpleTimeFormat format)
	{
		return RemainingTime(seconds, 2, 0, 4);
	}

	/// <summary>
	/// Seconds as "1h 5m 3s": units from firstUnit to lastUnit of week, day, hour, minute, second,
	/// starting at the largest that isn't zero (the first unit takes all that is above it), at
	/// most unitCount of them.
	/// </summary>
	private static string RemainingTime(int seconds, int unitCount, int firstUnit, int lastUnit)
	{
		int[] unitSeconds = { 604800, 86400, 3600, 60, 1 };
		string[] unitNames = { "w", "d", "h", "m", "s" };
		seconds = Math.Max(0, seconds);
		int first = firstUnit;
		while (first < lastUnit && seconds < unitSeconds[first])
			first++;
		var parts = new List<string>();
		for (int i = first; i <= lastUnit && parts.Count < unitCount; i++)
		{
			int value = i == first ? seconds / unitSeconds[i] : seconds % unitSeconds[i - 1] / unitSeconds[i];
			parts.Add(value + LocalizedStringForKey(unitNames[i], true));
		}
		return string.Join(" ", parts);
	}

	/// <summary>
	/// The name cut to the given share of its length (0.6 keeps the first 60%), with "..." after it.
	/// </summary>
	public static string CutUserName(string name, float share)
	{
		if (string.IsNullOrEmpty(name) || share >= 1f)
			return name;
		int length = Math.Max(1, (int)(name.Length * share) - 1);
		return length >= name.Length ? name : name.Substring(0, length) + "...";
	}

	public static void SetBoolToUserDefaults(bool value, string key)
	{
		SetObjectToUserDefaults(value, key);
	}

	public static bool BoolFromUserDefaults(string key)
	{
		return ObjectFromUserDefaults(key).toBool(false);
	}

	private static void SetObjectToUserDefaults(object value, string key)
	{
		DataHandler<UserDefaultsData>.Instance.SetCacheData(new Dictionary<string, object> { { "main", new Dictionary<string, object> { { key, value } } } });
	}

	/// <summary>
	/// The value saved under the key (a bool, number, text, list or dictionary); null when none is.
	/// </summary>
	public static object ObjectFromUserDefaults(string key)
	{
		return DataHandler<UserDefaultsData>.Instance.ObjectForKey(key);
	}

	/// <summary>
	/// The device's language where the language table has it, else English.
	/// </summary>
	public static string GetCurrentLanguage()
	{
		string language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
		return LanguageTable().ContainsKey(language) ? language : "en";
	}

	/// <summary>
	/// The text for the key in the current language; a key that the table lacks is its own text.
	/// </summary>
	public static string LocalizedStringForKey(string key, bool quiet = false)
	{
		object texts;
		object text;
		if (key != null && LanguageTable().TryGetValue(GetCurrentLanguage(), out texts)
			&& ((Dictionary<string, object>)texts).TryGetValue(key, out text))
		{
			return (string)text;
		}
		if (!quiet)
			Log("no text for " + key);
		return key;
	}

	private static Dictionary<string, object> LanguageTable()
	{
		if (_languageTable == null)
		{
			string path = Path.Combine(Application.streamingAssetsPath, LanguageTableName);
			_languageTable = File.Exists(path)
				? JsonParse.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(path))
				: new Dictionary<string, object>();
		}
		return _languageTable;
	}
}

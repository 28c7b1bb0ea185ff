using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Shared helpers: the log and the texts shown in the player's language.
/// </summary>
public static class Common
{
	private const string LanguageTableName = "config/language.json";

	private static Dictionary<string, object> _languageTable;

	public static void Log(string message)
	{
		Debug.Log(message);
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

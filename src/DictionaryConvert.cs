using System.Collections.Generic;

/// <summary>
/// Typed reads from a dictionary: a key that is absent, or a dictionary that is null, gives the
/// default. Called statically and as extension methods.
/// </summary>
public static class DictionaryConvert
{
	public static bool isEmpty<K, V>(this Dictionary<K, V> dictionary)
	{
		return dictionary == null || dictionary.Count == 0;
	}

	public static V objectValue<K, V>(this Dictionary<K, V> dictionary, K key, V defaultValue = default(V))
	{
		V value;
		if (dictionary != null && key != null && dictionary.TryGetValue(key, out value))
			return value;
		return defaultValue;
	}

	public static int intValue<K, V>(this Dictionary<K, V> dictionary, K key, int defaultValue = 0)
	{
		return objectValue(dictionary, key).toInt(defaultValue);
	}

	public static long longValue<K, V>(this Dictionary<K, V> dictionary, K key, long defaultValue = 0)
	{
		return objectValue(dictionary, key).toLong(defaultValue);
	}

	public static float floatValue<K, V>(this Dictionary<K, V> dictionary, K key, float defaultValue = 0f)
	{
		return objectValue(dictionary, key).toFloat(defaultValue);
	}

	public static bool boolValue<K, V>(this Dictionary<K, V> dictionary, K key, bool defaultValue = false)
	{
		return objectValue(dictionary, key).toBool(defaultValue);
	}

	public static string stringValue<K, V>(this Dictionary<K, V> dictionary, K key, string defaultValue = null)
	{
		return objectValue(dictionary, key).toString(defaultValue);
	}

	public static Dictionary<string, object> dictionaryValue<K, V>(this Dictionary<K, V> dictionary, K key, Dictionary<string, object> defaultValue = null)
	{
		return objectValue(dictionary, key).toDictionary(defaultValue);
	}

	public static List<object> listValue<K, V>(this Dictionary<K, V> dictionary, K key, List<object> defaultValue = null)
	{
		return (objectValue(dictionary, key) as List<object>) ?? defaultValue;
	}

	/// <summary>
	/// Copies every entry of source into dictionary; an entry already there is replaced.
	/// </summary>
	public static void addEntriesFromDictionary<K, V>(this Dictionary<K, V> dictionary, Dictionary<K, V> source)
	{
		if (dictionary == null || source == null)
			return;
		foreach (KeyValuePair<K, V> kvp in source)
			dictionary[kvp.Key] = kvp.Value;
	}

	public static List<V> getValuesList<K, V>(this Dictionary<K, V> dictionary)
	{
		return dictionary == null ? new List<V>() : new List<V>(dictionary.Values);
	}

	public static V[] getValues<K, V>(this Dictionary<K, V> dictionary)
	{
		return getValuesList(dictionary).ToArray();
	}

	/// <summary>
	/// A deep copy: nested dictionaries and lists are copied too.
	/// </summary>
	public static Dictionary<string, object> copy(this Dictionary<string, object> dictionary)
	{
		return dictionary == null ? null : JsonParse.DeserializeObject<Dictionary<string, object>>(JsonParse.SerializeObject(dictionary));
	}
}

using System.Collections.Generic;

/// <summary>
/// Reads from a list by index: an index out of range, or a null list, gives the default.
/// </summary>
public static class ListConvert
{
	public static T objectValue<T>(this List<T> list, int index, T defaultValue = default(T))
	{
		if (list == null || index < 0 || index >= list.Count)
			return defaultValue;
		return list[index];
	}

	public static Dictionary<string, object> dictionaryValue(this List<object> list, int index, Dictionary<string, object> defaultValue = null)
	{
		return objectValue(list, index).toDictionary(defaultValue);
	}

	public static bool isEmpty<T>(this List<T> list)
	{
		return list == null || list.Count == 0;
	}
}

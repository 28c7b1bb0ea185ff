using Google.Protobuf.Collections;

/// <summary>
/// Reads from a protobuf map field by key: a key not held, or a null field, gives the default.
/// </summary>
public static class MapFieldConvert
{
	public static V objectValue<K, V>(this MapField<K, V> field, K key, V defaultValue = default(V))
	{
		V value;
		if (field == null || !field.TryGetValue(key, out value))
			return defaultValue;
		return value;
	}
}

using Google.Protobuf.Collections;

/// <summary>
/// Reads from a protobuf repeated field by index: an index out of range, or a null field, gives the
/// default.
/// </summary>
public static class RepeatedFieldConvert
{
	public static T objectValue<T>(this RepeatedField<T> field, int index, T defaultValue = default(T))
	{
		if (field == null || index < 0 || index >= field.Count)
			return defaultValue;
		return field[index];
	}
}

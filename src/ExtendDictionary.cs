using System.Collections.Generic;

/// <summary>
/// A dictionary whose values can be walked as a list while the dictionary changes.
/// </summary>
public class ExtendDictionary<TKey, TValue> : Dictionary<TKey, TValue>
{
	/// <summary>
	/// The values, copied into a new list.
	/// </summary>
	public List<TValue> ToValues
	{
		get { return new List<TValue>(Values); }
	}
}

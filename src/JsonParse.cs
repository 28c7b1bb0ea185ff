/*
 * Turns JSON text into nested dictionaries, lists and primitives by walking the parsed document
 * recursively, and serializes objects back to text.
 */
using System.Collections.Generic;
using System.Text.Json;

/// <summary>
/// JSON text to and from the plain objects the handlers read: Dictionary&lt;string, object&gt;,
/// List&lt;object&gt;, long or double, string and bool.
/// </summary>
public static class JsonParse
{
	public static string SerializeObject(object value)
	{
		return JsonSerializer.Serialize(value);
	}

	public static T DeserializeObject<T>(string json)
	{
		using (var document = JsonDocument.Parse(json))
		{
			// Conversion runs inside the using block because JsonElement values are invalid once
			// the document is disposed; a T that does not match the root's kind throws
			// InvalidCastException.
			return (T)ToObject(document.RootElement);
		}
	}

	private static object ToObject(JsonElement element)
	{
		switch (element.ValueKind)
		{
			case JsonValueKind.Object:
				var dictionary = new Dictionary<string, object>();
				foreach (var property in element.EnumerateObject())
					dictionary[property.Name] = ToObject(property.Value);
				return dictionary;
			case JsonValueKind.Array:
				var list = new List<object>();
				foreach (var item in element.EnumerateArray())
					list.Add(ToObject(item));
				return list;
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				long integer;
				// Integers that fit in 64 bits stay long, so 5 gives 5L, while 1.5 or 1e30 fall
				// through to double.
				if (element.TryGetInt64(out integer))
					return integer;
				return element.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			// A JSON null gives null.
			default:
				return null;
		}
	}
}

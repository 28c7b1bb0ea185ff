using System.Text;

public static class StringConvert
{
	/// <summary>
	/// The length of the text in UTF-8 bytes.
	/// </summary>
	public static int GetUTF8Length(this string text)
	{
		return text == null ? 0 : Encoding.UTF8.GetByteCount(text);
	}
}

// Stand-in for the Firebase Analytics SDK's event parameter: not Firebase. A name and its value.
namespace Firebase.Analytics
{
	public class Parameter
	{
		public readonly string Name;

		public readonly object Value;

		public Parameter(string name, long value)
		{
			Name = name;
			Value = value;
		}

		public Parameter(string name, string value)
		{
			Name = name;
			Value = value;
		}
	}
}

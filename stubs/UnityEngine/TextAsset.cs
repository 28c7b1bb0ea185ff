// Stand-in for the engine's TextAsset: a loaded file's bytes and its text.
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public readonly byte[] bytes;

		public TextAsset(byte[] bytes)
		{
			this.bytes = bytes;
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(bytes); }
		}
	}
}

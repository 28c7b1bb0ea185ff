// Stand-in for UnityEngine.Font: text is not drawn here, a font is a named placeholder.
namespace UnityEngine
{
	public class Font : Object
	{
	}
}

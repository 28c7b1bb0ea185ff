// Stand-in for UnityEngine.Material: art is not drawn, a material is a named placeholder.
namespace UnityEngine
{
	public class Material : Object
	{
	}
}

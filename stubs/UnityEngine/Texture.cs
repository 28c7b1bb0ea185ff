// Stand-in for the engine's texture: art is not loaded here, a texture is a blank placeholder.
namespace UnityEngine
{
	public class Texture : Object
	{
	}
}

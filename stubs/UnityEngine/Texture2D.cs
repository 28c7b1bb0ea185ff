// Stand-in for UnityEngine.Texture2D: art is not loaded here, a texture is a blank placeholder.
namespace UnityEngine
{
	public class Texture2D : Texture
	{
	}
}

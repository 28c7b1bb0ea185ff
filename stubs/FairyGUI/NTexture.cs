// Stand-in for FairyGUI.NTexture: a texture of the UI library; art is a blank placeholder.
namespace FairyGUI
{
	public class NTexture
	{
		public UnityEngine.Texture nativeTexture;

		public NTexture(UnityEngine.Texture texture)
		{
			nativeTexture = texture;
		}
	}
}

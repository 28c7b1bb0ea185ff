// Stand-in for UnityEngine.Resources: assets here are placeholders that hold no memory to free.
namespace UnityEngine
{
	public static class Resources
	{
		public static void UnloadAsset(Object assetToUnload)
		{
		}
	}
}

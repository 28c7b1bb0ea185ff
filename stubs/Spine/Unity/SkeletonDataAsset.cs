// Stand-in for Spine.Unity's SkeletonDataAsset (the Spine runtime for Unity): a named skeleton
// asset; the skeleton and atlas art are not loaded.
namespace Spine.Unity
{
	public class SkeletonDataAsset : UnityEngine.Object
	{
		public AtlasAsset[] atlasAssets;
		public float scale = 0.01f;
	}
}

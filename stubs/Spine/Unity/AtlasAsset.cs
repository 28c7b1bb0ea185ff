// Stand-in for Spine.Unity's AtlasAsset (the Spine runtime for Unity): a skeleton's atlas and its
// materials.
namespace Spine.Unity
{
	public class AtlasAsset : UnityEngine.Object
	{
		public UnityEngine.Material[] materials;
	}
}

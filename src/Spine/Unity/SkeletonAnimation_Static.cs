namespace Spine.Unity
{
	/// <summary>
	/// Skeleton data by name.
	/// </summary>
	public static class SkeletonAnimation_Static
	{
		/// <summary>
		/// The skeleton data asset of the named skeleton at the given scale. Art is not loaded: the
		/// asset is a named placeholder.
		/// </summary>
		public static SkeletonDataAsset getBundleSkeletonDataAsset(string name, float scale)
		{
			return new SkeletonDataAsset { name = name, scale = scale };
		}
	}
}

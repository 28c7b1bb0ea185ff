using UnityEngine;

/// <summary>
/// The asset bundles by name, loaded once and kept in CacheUtils' cache.
/// </summary>
public static class CacheManager
{
	public static AssetBundle GetAssetBundle(string name)
	{
		return SingletonData<CacheUtils>.Instance.AddAssetBundle(name);
	}
}

// Stand-in for UnityEngine.AssetBundle: art is not loaded here, a bundle's assets are blank
// placeholders named as asked.
using System;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		public bool unloaded { get; private set; }

		public T LoadAsset<T>(string name) where T : Object
		{
			if (unloaded)
				return null;
			T asset = Activator.CreateInstance<T>();
			asset.name = name;
			return asset;
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			unloaded = true;
		}
	}
}

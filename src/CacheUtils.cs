/*
 * Caches asset bundles, fonts, Spine skeleton data and textures, each in its own dictionary keyed
 * by name. Add or get methods return a cached entry when present; otherwise they load the asset,
 * store it and return it. Remove methods unload the asset and drop its key. OnInit must run before
 * any other call, because it is the only place the four dictionaries are created.
 */
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

public class CacheUtils : SingletonData<CacheUtils>
{
	public static readonly Vector2 SpineScale = new Vector2(4f, 4f);

	public static string URL_PREFIX = "ui://";

	private Dictionary<string, AssetBundle> _assetBundles;

	private Dictionary<string, Font> _fonts;

	private Dictionary<string, SkeletonDataAsset> _skeletonCache;

	private Dictionary<string, Texture2D> _textures;

	private void OnInitAssetBundle()
	{
		_assetBundles = new Dictionary<string, AssetBundle>();
	}

	/// <summary>
	/// The key is the name as given, but the file is loaded by its lowercase form. Names that
	/// differ only in case therefore get separate entries for one file. The result is stored even
	/// when null, so a later call returns it without loading again.
	/// </summary>
	public AssetBundle AddAssetBundle(string name)
	{
		AssetBundle value = null;
		if (_assetBundles.TryGetValue(name, out value))
		{
			return value;
		}
		value = SingletonData<FileUtils>.Instance.LoadBundleFromFile(name.ToLower());
		_assetBundles.Add(name, value);
		return value;
	}

	public void RemoveAssetBundle(string name)
	{
		AssetBundle value = null;
		if (_assetBundles.TryGetValue(name, out value))
		{
			// Passing false keeps objects already loaded from the bundle alive; a failed load cached
			// null and has nothing to unload.
			if (value != null)
			{
				value.Unload(unloadAllLoadedObjects: false);
			}
			_assetBundles.Remove(name);
		}
	}

	private void assetBundleClear()
	{
		_assetBundles.Clear();
	}

	private void OnInitFont()
	{
		_fonts = new Dictionary<string, Font>();
	}

	/// <summary>
	/// A null prefix returns early, because a null dictionary key would throw. The result is stored
	/// through the indexer even when null, so a missing font is not retried.
	/// </summary>
	public Font getFontData(string prefix)
	{
		if (prefix == null)
		{
			return null;
		}
		Font value;
		if (_fonts.TryGetValue(prefix, out value))
		{
			return value;
		}
		Font font = SingletonData<FileUtils>.Instance.LoadFromFile<Font>(prefix);
		_fonts[prefix] = font;
		return font;
	}

	private void fontClear()
	{
		_fonts.Clear();
	}

	private void OnInitSpine()
	{
		_skeletonCache = new Dictionary<string, SkeletonDataAsset>();
	}

	/// <summary>
	/// The scale only matters on the first load, since later calls get the cached asset whatever
	/// scale they pass. Null results are not cached, so they are retried.
	/// </summary>
	public SkeletonDataAsset addSkeletonDataAsset(string name, float scale = 0.01f)
	{
		SkeletonDataAsset value = null;
		if (_skeletonCache.TryGetValue(name, out value))
		{
			return value;
		}
		value = SkeletonAnimation_Static.getBundleSkeletonDataAsset(name, scale);
		if (value != null)
		{
			_skeletonCache.Add(name, value);
		}
		return value;
	}

	/// <summary>
	/// Each atlas's materials are unloaded before the skeleton asset itself.
	/// </summary>
	public void removeSkeletonDataAsset(string name)
	{
		if (!_skeletonCache.TryGetValue(name, out var value))
		{
			return;
		}
		if (value.atlasAssets != null)
		{
			for (int i = 0; i < value.atlasAssets.Length; i++)
			{
				AtlasAsset atlasAsset = value.atlasAssets[i];
				if (atlasAsset != null && atlasAsset.materials != null)
				{
					for (int j = 0; j < atlasAsset.materials.Length; j++)
					{
						Resources.UnloadAsset(atlasAsset.materials[j]);
					}
				}
			}
		}
		Resources.UnloadAsset(value);
		_skeletonCache.Remove(name);
	}

	private void spineClear()
	{
		Debug.Log("spineClear.spineCache" + _skeletonCache.Count);
	}

	private void OnInitTexture()
	{
		_textures = new Dictionary<string, Texture2D>();
	}

	/// <summary>
	/// The key is the texture name alone, so the same name in two bundles shares one entry and the
	/// first load wins. Null results are not cached.
	/// </summary>
	public Texture2D AddTexture(string name, string bundleName = null)
	{
		if (_textures.TryGetValue(name, out var value))
		{
			return value;
		}
		if (bundleName == null)
		{
			value = SingletonData<FileUtils>.Instance.LoadFromFile<Texture2D>(name);
		}
		else
		{
			AssetBundle assetBundle = CacheManager.GetAssetBundle(bundleName);
			value = assetBundle.LoadAsset<Texture2D>(name);
		}
		if (value == null)
		{
			return null;
		}
		_textures[name] = value;
		return value;
	}

	public void RemoveTexture(string name)
	{
		if (_textures.TryGetValue(name, out var value))
		{
			Resources.UnloadAsset(value);
			_textures.Remove(name);
		}
	}

	protected override void OnInit()
	{
		OnInitTexture();
		OnInitSpine();
		OnInitFont();
		OnInitAssetBundle();
	}
}

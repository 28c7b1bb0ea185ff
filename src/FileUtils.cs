using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Finds and loads the game's files in StreamingAssets.
/// </summary>
public class FileUtils : SingletonData<FileUtils>
{
	public string GetFullPath(string relativePath)
	{
		return Path.Combine(Application.streamingAssetsPath, relativePath);
	}

	/// <summary>
	/// The file as an asset of type T (a TextAsset holds its bytes; other assets are blank
	/// placeholders); null when there is no such file.
	/// </summary>
	public T LoadFromFile<T>(string relativePath) where T : UnityEngine.Object
	{
		string path = GetFullPath(relativePath);
		if (!File.Exists(path))
		{
			Common.Log("no file " + path);
			return null;
		}
		T asset = typeof(T) == typeof(TextAsset)
			? (T)(UnityEngine.Object)new TextAsset(File.ReadAllBytes(path))
			: Activator.CreateInstance<T>();
		asset.name = Path.GetFileNameWithoutExtension(path);
		return asset;
	}

	/// <summary>
	/// The asset bundle of that name in StreamingAssets; null when there is no such file.
	/// </summary>
	public AssetBundle LoadBundleFromFile(string name)
	{
		return LoadFromFile<AssetBundle>(name);
	}
}

using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// One process-wide config handler of type T. Its config is read from
/// Assets/StreamingAssets/config/&lt;_configRelativeURL&gt; once: by the handler's constructor when it
/// calls LoadConfig, else on the first use of Instance. OnInit runs when the handler is made.
/// </summary>
public class ConfigHandler<T> : IConfigHandler where T : ConfigHandler<T>, new()
{
	private const string ConfigFolder = "config/";

	private static T _instance;

	protected Dictionary<string, object> _config;

	protected string _configRelativeURL;

	/// <summary>
	/// The config is a binary (protobuf) file that the handler parses itself.
	/// </summary>
	protected bool isProtobuf;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new T();
				_instance.OnCreated();
			}
			return _instance;
		}
	}

	public bool loadAsync { get; set; }

	public bool configLoaded { get; set; }

	protected ConfigHandler()
	{
		OnInit();
	}

	public virtual void LoadConfig()
	{
		if (configLoaded)
			return;
		configLoaded = true;
		TextAsset textAsset = null;
		if (!string.IsNullOrEmpty(_configRelativeURL))
		{
			textAsset = SingletonData<FileUtils>.Instance.LoadFromFile<TextAsset>(ConfigFolder + _configRelativeURL);
			if (textAsset == null)
				throw new FileNotFoundException("config file missing", ConfigFolder + _configRelativeURL);
		}
		OnLoadConfig(textAsset);
	}

	/// <summary>
	/// Reads the config again, so texts taken from it follow the new language.
	/// </summary>
	public virtual void ChangeLanguage()
	{
		configLoaded = false;
		LoadConfig();
	}

	protected virtual void OnInit()
	{
	}

	/// <summary>
	/// Runs once the handler is Instance: loads the config unless its constructor did.
	/// </summary>
	protected virtual void OnCreated()
	{
		if (!configLoaded)
			LoadConfig();
	}

	/// <summary>
	/// Fills _config from the JSON text (left empty for a binary config or none), then calls OnLoadConfig().
	/// </summary>
	protected virtual void OnLoadConfig(TextAsset textAsset)
	{
		_config = textAsset == null || isProtobuf
			? new Dictionary<string, object>()
			: JsonParse.DeserializeObject<Dictionary<string, object>>(textAsset.text);
		OnLoadConfig();
	}

	protected virtual void OnLoadConfig()
	{
	}
}

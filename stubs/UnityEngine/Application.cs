// Stand-in for UnityEngine.Application's paths. The data folder is the repo's Assets folder, found
// upward from the running program, or the folder that the UNITY_DATA_PATH setting names. The version
// is the running program's; a URL to open is written to the log, as no browser is here.
using System;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Application
	{
		public static string dataPath
		{
			get
			{
				string setting = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
				if (!string.IsNullOrEmpty(setting))
					return setting;
				var dir = new DirectoryInfo(AppContext.BaseDirectory);
				while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "Assets")))
					dir = dir.Parent;
				return dir == null ? Path.Combine(AppContext.BaseDirectory, "Assets") : Path.Combine(dir.FullName, "Assets");
			}
		}

		public static string streamingAssetsPath
		{
			get { return dataPath + "/StreamingAssets"; }
		}

		/// <summary>The device's own data folder: the folder that the UNITY_PERSISTENT_DATA_PATH
		/// setting names, else one under the system's temporary folder.</summary>
		public static string persistentDataPath
		{
			get
			{
				string setting = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				return string.IsNullOrEmpty(setting) ? Path.Combine(Path.GetTempPath(), "EducationUI") : setting;
			}
		}

		public static string version
		{
			get
			{
				Assembly program = Assembly.GetEntryAssembly();
				return program == null ? string.Empty : program.GetName().Version.ToString();
			}
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}
}

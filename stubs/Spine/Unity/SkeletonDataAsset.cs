// Stand-in for Spine.Unity's SkeletonDataAsset (the Spine runtime for Unity): a named skeleton
// asset; the skeleton and atlas art are not loaded. The key events of its animations come from a
// placeholder skeleton file, Assets/StreamingAssets/spine/<name>.json, in the shape of Spine's
// skeleton JSON: {"animations": {animation: {"events": [{"time": seconds, "name": event}]}}}.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Spine.Unity
{
	public class SkeletonDataAsset : UnityEngine.Object
	{
		public AtlasAsset[] atlasAssets;
		public float scale = 0.01f;

		Dictionary<string, List<KeyValuePair<float, string>>> events;

		/// <summary>The key events of the animation, by time; none for a skeleton with no file.</summary>
		internal List<KeyValuePair<float, string>> EventsOf(string animationName)
		{
			if (events == null)
			{
				events = new Dictionary<string, List<KeyValuePair<float, string>>>();
				string path = Path.Combine(UnityEngine.Application.streamingAssetsPath, "spine", name + ".json");
				if (File.Exists(path))
				{
					using (var document = JsonDocument.Parse(File.ReadAllText(path)))
					{
						foreach (var animation in document.RootElement.GetProperty("animations").EnumerateObject())
						{
							var list = new List<KeyValuePair<float, string>>();
							foreach (var e in animation.Value.GetProperty("events").EnumerateArray())
								list.Add(new KeyValuePair<float, string>(e.GetProperty("time").GetSingle(), e.GetProperty("name").GetString()));
							events[animation.Name] = list;
						}
					}
				}
			}
			List<KeyValuePair<float, string>> found;
			return events.TryGetValue(animationName, out found) ? found : new List<KeyValuePair<float, string>>();
		}
	}
}

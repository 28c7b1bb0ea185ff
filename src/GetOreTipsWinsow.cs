using System.Collections.Generic;
using CommonUI;

/// <summary>
/// The tip that the player is short of ore or materials: its title and each object with the count
/// asked, in the common alert.
/// </summary>
public class GetOreTipsWinsow : SimpleAlertWindow
{
	public GetOreTipsWinsow(string subTitle, List<ObjectKeyCount> countList) : base(subTitle, Content(countList))
	{
	}

	public GetOreTipsWinsow(string subTitle, ObjectKeyCount count) : this(subTitle, new List<ObjectKeyCount> { count })
	{
	}

	private static string Content(List<ObjectKeyCount> countList)
	{
		List<string> lines = new List<string>();
		foreach (ObjectKeyCount keyCount in countList)
		{
			ObjectData data = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(keyCount.Key);
			lines.Add(string.Format("{0} x{1}", Common.LocalizedStringForKey(data == null ? keyCount.Key : data.Title), keyCount.Count));
		}
		return string.Join("\n", lines);
	}
}

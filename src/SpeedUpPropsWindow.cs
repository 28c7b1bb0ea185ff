using System.Collections.Generic;
using CommonUI;

/// <summary>
/// The speed-up props in the common alert: each prop of the quick row with the count the player
/// holds.
/// </summary>
public class SpeedUpPropsWindow : SimpleAlertWindow
{
	public SpeedUpPropsWindow() : base(Common.LocalizedStringForKey("speed up props"), Content())
	{
	}

	private static string Content()
	{
		List<string> lines = new List<string>();
		foreach (SpeedUpPropsConfig config in DataHandler<SpeedUpPropsDataHandler>.Instance.GetRecoverConfigList())
		{
			ObjectData data = config.ObjectData;
			long count = DataHandler<SpeedUpPropsDataHandler>.Instance.GetCacheData(config.Id).TotalCount;
			lines.Add(string.Format("{0} x{1}", Common.LocalizedStringForKey(data == null ? config.Id.toString() : data.Title), count));
		}
		return string.Join("\n", lines);
	}
}

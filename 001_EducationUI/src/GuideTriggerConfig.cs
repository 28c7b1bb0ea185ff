using System.Collections.Generic;

/// <summary>
/// What starts a guide: {mantoId: the manto it is about}.
/// </summary>
public class GuideTriggerConfig
{
	public int MantoId { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		MantoId = config.intValue("mantoId");
	}
}

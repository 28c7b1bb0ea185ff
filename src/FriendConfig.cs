using System.Collections.Generic;

/// <summary>
/// The friends' settings (friend.json): Max, the most friends a player may have.
/// </summary>
public class FriendConfig
{
	public int Max { get; private set; }

	public FriendConfig(Dictionary<string, object> config)
	{
		Max = config.intValue("max");
	}
}

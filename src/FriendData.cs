using System.Collections.Generic;

/// <summary>
/// A friend, or a player asking to be one: the player's record and the time of the friendship or
/// of the request.
/// </summary>
public class FriendData : PlayerData
{
	public int time { get; private set; }

	public override void ReloadData(Dictionary<string, object> data)
	{
		if (data.isEmpty())
			return;
		base.ReloadData(data);
		time = data.intValue("time");
	}
}

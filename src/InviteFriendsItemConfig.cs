using System.Collections.Generic;

/// <summary>
/// One reward of the invite-friends area: {id, desc: its text key, count: the invites it asks,
/// limit: how often it can be claimed}.
/// </summary>
public class InviteFriendsItemConfig
{
	public int Id { get; private set; }

	public string Desc { get; private set; }

	public int Count { get; private set; }

	public int Limit { get; private set; }

	public InviteFriendsItemConfig(Dictionary<string, object> config)
	{
		Id = config.intValue("id");
		Desc = config.stringValue("desc");
		Count = config.intValue("count");
		Limit = config.intValue("limit");
	}
}

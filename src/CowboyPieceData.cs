using System.Collections.Generic;

/// <summary>
/// One of the player's cowboy pieces: {id, count, composeCount: the pieces a cowboy is composed of,
/// needGold: the gold its compose costs}.
/// </summary>
public class CowboyPieceData
{
	public int Id { get; private set; }

	public long Count { get; private set; }

	public int ComposeCount { get; private set; }

	public long NeedGold { get; private set; }

	/// <summary>
	/// Enough pieces are held to compose the cowboy.
	/// </summary>
	public bool CanCompose
	{
		get { return ComposeCount > 0 && Count >= ComposeCount; }
	}

	public CowboyPieceData(Dictionary<string, object> data)
	{
		Id = data.intValue("id");
		Count = data.longValue("count");
		ComposeCount = data.intValue("composeCount");
		NeedGold = data.longValue("needGold");
	}
}

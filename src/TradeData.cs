using System.Collections.Generic;

/// <summary>
/// One of the player's trades: {id, readyTime: when it can be traded}.
/// </summary>
public class TradeData
{
	public int Id { get; private set; }

	public int ReadyTime { get; private set; }

	public bool IsReady
	{
		get { return ReadyTime <= NTPManger.Instance.time; }
	}

	public void ReloadData(Dictionary<string, object> data)
	{
		Id = data.intValue("id", Id);
		ReadyTime = data.intValue("readyTime", ReadyTime);
	}
}

using System.Collections.Generic;

/// <summary>
/// One record of the "vip" table: {id, isVip}.
/// </summary>
public class VipData
{
	public Dictionary<string, object> Data { get; private set; }

	public bool isVip { get; private set; }

	public void ReloadData(Dictionary<string, object> data)
	{
		Data = data ?? new Dictionary<string, object>();
		isVip = Data.boolValue("isVip");
	}
}

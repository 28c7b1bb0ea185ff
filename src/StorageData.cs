using System.Collections.Generic;

/// <summary>
/// One storage of the player: {id, level, current: what it holds, limit: what it can hold,
/// unlockCostId: the cost of its next level}. StashCurrent keeps what it held before the mantos'
/// last collect, until that collect has been shown.
/// </summary>
public class StorageData : IReloadData
{
	private readonly Dictionary<string, object> _data = new Dictionary<string, object>();

	public Dictionary<string, object> Data
	{
		get { return _data; }
	}

	public int Level { get; private set; }

	public int RealCurrent { get; private set; }

	public int StashCurrent { get; set; }

	public int Limit { get; private set; }

	public int UnlockCostId { get; private set; }

	public void ReloadData(Dictionary<string, object> data)
	{
		if (data.isEmpty())
			return;
		_data.addEntriesFromDictionary(data);
		Level = _data.intValue("level");
		RealCurrent = _data.intValue("current");
		Limit = _data.intValue("limit");
		UnlockCostId = _data.intValue("unlockCostId");
	}

	/// <summary>
	/// Drops a collect not shown yet: the stash holds what the storage really holds.
	/// </summary>
	public void CleanMantoCollect()
	{
		StashCurrent = RealCurrent;
	}
}

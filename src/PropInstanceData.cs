using System.Collections.Generic;

/// <summary>
/// A prop the player holds, a record of the "prop" table: {id, configId, current: {modeType: count}}.
/// </summary>
public class PropInstanceData : IReloadData
{
	public int id { get; private set; }

	public int configId { get; private set; }

	public Dictionary<string, object> Data { get; private set; }

	public PropData propData
	{
		get { return DataHandler<PropDataHandler>.Instance.GetConfigData(configId); }
	}

	public PropInstanceData()
	{
		Data = new Dictionary<string, object>();
	}

	public void ReloadData(Dictionary<string, object> data)
	{
		if (data.isEmpty())
			return;
		Data.addEntriesFromDictionary(data);
		id = Data.intValue("id");
		configId = Data.intValue("configId");
	}

	/// <summary>
	/// How many of the prop the player has for battles of the mode.
	/// </summary>
	public int GetModeTypeCurrent(string modeType)
	{
		return Data.dictionaryValue("current").intValue(modeType);
	}
}

using System.Collections.Generic;

/// <summary>
/// A weapon or armor the player holds, a record of its table: {id, configId, ...}; the kind's
/// class reads its config.
/// </summary>
public class EquipmentInstanceData
{
	public Dictionary<string, object> Data { get; private set; }

	public int configId { get; protected set; }

	public EquipmentType type { get; protected set; }

	public EquipmentData equipmentData { get; protected set; }

	public EquipmentInstanceData()
	{
		Data = new Dictionary<string, object>();
	}

	public virtual void ReloadData(Dictionary<string, object> data)
	{
		if (data.isEmpty())
			return;
		Data.addEntriesFromDictionary(data);
	}
}

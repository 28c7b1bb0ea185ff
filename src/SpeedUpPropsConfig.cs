using System.Collections.Generic;

/// <summary>
/// A speed-up prop: {"id", "oreId": the ore whose orders it speeds, 0 for every ore, "speedRate",
/// "recover": its stock refills over time, so it stands in the quick row}.
/// </summary>
public class SpeedUpPropsConfig
{
	public int Id { get; private set; }

	public int OreId { get; private set; }

	public int SpeedRate { get; private set; }

	public bool Recover { get; private set; }

	public ObjectData ObjectData
	{
		get { return ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("speedUpProps", Id); }
	}

	public bool isUnlocked
	{
		get { return DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("speedupPropsItem", Id.toString()); }
	}

	public void ReloadConfig(Dictionary<string, object> config)
	{
		Id = config.intValue("id");
		OreId = config.intValue("oreId");
		SpeedRate = config.intValue("speedRate", 1);
		Recover = config.boolValue("recover");
	}
}

using System.Collections.Generic;

/// <summary>
/// A decoration the player owns: {id, configId}, and the config of its kind.
/// </summary>
public class DecorationData
{
	public int Id { get; private set; }

	public int ConfigId { get; private set; }

	public DecorationConfig DecorationConfig
	{
		get { return DataHandler<DecorationDataHandler>.Instance.GetConfigData(ConfigId); }
	}

	public void ReloadData(Dictionary<string, object> data)
	{
		Id = data.intValue("id");
		ConfigId = data.intValue("configId");
	}
}

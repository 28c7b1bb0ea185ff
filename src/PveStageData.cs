using System.Collections.Generic;

/// <summary>
/// A PVE stage of pve.json: {id, name}, its name a text key.
/// </summary>
public class PveStageData
{
	public int Id { get; private set; }

	public string Name { get; private set; }

	public PveStageData(Dictionary<string, object> data)
	{
		Id = data.intValue("id");
		Name = data.stringValue("name");
	}
}

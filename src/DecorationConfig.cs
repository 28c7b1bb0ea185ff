using System.Collections.Generic;

/// <summary>
/// A kind of decoration: {id, hasEft: shown as an animation rather than an image, backGroundUrl:
/// its image, oreSpeedRate: what it multiplies a manto's ore speed by, showSpeedupRate: that bonus
/// as the player reads it}.
/// </summary>
public class DecorationConfig
{
	public int Id { get; private set; }

	public bool HasEft { get; private set; }

	public string BackGroundUrl { get; private set; }

	public float OreSpeedRate { get; private set; }

	public string ShowSpeedupRate { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		Id = config.intValue("id");
		HasEft = config.boolValue("hasEft");
		BackGroundUrl = config.stringValue("backGroundUrl");
		OreSpeedRate = config.floatValue("oreSpeedRate");
		ShowSpeedupRate = config.stringValue("showSpeedupRate");
	}
}

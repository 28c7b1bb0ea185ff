using System.Collections.Generic;

/// <summary>
/// One outcome of a drawn cowboy's ad upgrade, {weightId, weight: how likely it is against the
/// others, level and grade: what the cowboy becomes, costId: its price without the ad}.
/// </summary>
public class UpgradeCowboyAdWeightConfig
{
	public int WeightId { get; private set; }

	public int Weight { get; private set; }

	public int Level { get; private set; }

	public int Grade { get; private set; }

	public int CostId { get; private set; }

	public UpgradeCowboyAdWeightConfig(Dictionary<string, object> config)
	{
		WeightId = config.intValue("weightId");
		Weight = config.intValue("weight");
		Level = config.intValue("level");
		Grade = config.intValue("grade");
		CostId = config.intValue("costId");
	}
}

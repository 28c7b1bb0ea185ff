/*
 * Holds the mantoActivateDelay in seconds, replaced on each ReloadConfig.
 */
using System.Collections.Generic;

public class BoostConfig
{
	public float BoostMantoActivateDelay { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		BoostMantoActivateDelay = config.floatValue("mantoActivateDelay");
	}
}

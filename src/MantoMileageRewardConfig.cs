/*
 * Builds a lookup of mileage reward entries for one manto from a dictionary whose keys are reward
 * ids and whose values are entry dictionaries. MantoId must be set before ReloadConfig, because
 * each entry copies it while it is built. GetRewardConfig then looks entries up by integer id.
 */
using System.Collections.Generic;

public class MantoMileageRewardConfig
{
	public int MantoId;
	public Dictionary<string, object> Config { get; private set; }

	public Dictionary<int, MileageRewardConfig> RewardConfigs { get; private set; }

	public MileageRewardConfig GetRewardConfig(int mileageRewardId)
	{
		// Gives null for an unknown id, since null is the default passed in.
		return DictionaryConvert.objectValue<int, MileageRewardConfig>(RewardConfigs, mileageRewardId, null);
	}

	public void ReloadConfig(Dictionary<string, object> config)
	{
		if (DictionaryConvert.isEmpty(config))
		{
			return;
		}
		Config = config;
		// A fresh table on every non-empty reload, so entries from an earlier config are dropped.
		RewardConfigs = new Dictionary<int, MileageRewardConfig>();
		foreach (var keyValue in Config)
		{
			var rewardConfig = new MileageRewardConfig();
			rewardConfig.MantoId = MantoId;
			rewardConfig.ReloadConfig(ObjectConvert.toDictionary(keyValue.Value, null));
			// The key is converted to int with 0 as the given default. Dictionary.Add throws if
			// two keys convert to the same int.
			RewardConfigs.Add(ObjectConvert.toInt(keyValue.Key, 0), rewardConfig);
		}
	}
}

public class MileageRewardConfig
{
    public int MantoId;

	public Dictionary<string, object> Config { get; private set; }

	public int Id { get; private set; }

	public int RewardId { get; private set; }

	public long Gold { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		if (DictionaryConvert.isEmpty(config))
		{
			return;
		}
		// An empty config keeps the previous id, reward id and gold.
		Config = config;
		Id = DictionaryConvert.intValue<string, object>(Config, "id", 0);
		RewardId = DictionaryConvert.intValue<string, object>(Config, "rewardId", 0);
		Gold = DictionaryConvert.longValue<string, object>(Config, "gold", 0);
	}
}

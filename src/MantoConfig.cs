/*
 * Holds one manto entry's settings, read by ReloadConfig from a dictionary; the private setters
 * mean no other code in this class changes them. Most values are copied directly from config keys,
 * with the unlock cost read from a nested "unlock" dictionary. The two product line ids are looked
 * up in ProductLineDataHandler, and the unlock level comes from UnlockSystemDataHandler, not from
 * this config. Those handlers must therefore be loaded before ReloadConfig runs. An empty config
 * leaves all earlier values in place.
 */
using System.Collections.Generic;

public class MantoConfig
{
	public Dictionary<string, object> Config { get; private set; }

	public int Id { get; private set; }

	public string Name { get; private set; }

	public int GoldLine { get; private set; }

	public int OreLine { get; private set; }

	public ProductLineConfigData GoldLineConfig { get; private set; }

	public ProductLineConfigData OreLineConfig { get; private set; }

	public int UnlockUserLevel { get; private set; }

	public int UnlockCostId { get; private set; }

	public int UnlockCostTime { get; private set; }

	public int ViewAdLimit { get; private set; }

	public int NeedForemanGrade { get; private set; }

	public int OreLimit { get; private set; }

	public int MinusGoldViewAdLimit { get; private set; }

	public int MinusGoldPercentage { get; private set; }

	public int ViewAdMinimumTime { get; private set; }

	public long ViewAdMinimumGold { get; private set; }

	public int ActivateRewardId { get; private set; }

	public UnlockSystemConfig UnlockSystemConfig { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		if (DictionaryConvert.isEmpty(config))
		{
			return;
		}
		Config = config;
		Id = DictionaryConvert.intValue<string, object>(Config, "id", 0);
		Name = DictionaryConvert.stringValue<string, object>(Config, "name", null);
		// The unlock cost id and time come from this nested dictionary, not from the top level.
		var unlock = DictionaryConvert.dictionaryValue<string, object>(Config, "unlock", null);
		UnlockCostId = DictionaryConvert.intValue<string, object>(unlock, "costId", 0);
		UnlockCostTime = DictionaryConvert.intValue<string, object>(unlock, "costTime", 0);

		// The unlock rules come from the child of the "manto" system keyed by the id as a string,
		// such as "3" for Id 3. Every step is used with no null check, so that child must exist
		// for this id.
		UnlockSystemConfig = DataHandler<UnlockSystemDataHandler>.Instance.GetUnlockSystemConfig("manto").GetChildSystemConfig(ObjectConvert.toString(Id, null));
		UnlockUserLevel = UnlockSystemConfig.UnlockConditionConfig.Level;

		GoldLine = DictionaryConvert.intValue<string, object>(Config, "goldLine", 0);
		OreLine = DictionaryConvert.intValue<string, object>(Config, "oreLine", 0);
		// The line ids are looked up again on each reload, so the line configs follow any change
		// to goldLine or oreLine.
		GoldLineConfig = DataHandler<ProductLineDataHandler>.Instance.GetConfigData(GoldLine);
		OreLineConfig = DataHandler<ProductLineDataHandler>.Instance.GetConfigData(OreLine);

		ViewAdLimit = DictionaryConvert.intValue<string, object>(Config, "viewAdLimit", 0);

		NeedForemanGrade = DictionaryConvert.intValue<string, object>(Config, "needForemanGrade", 0);

		OreLimit = DictionaryConvert.intValue<string, object>(Config, "oreLimit", 0);

		// Read from the key "minusPercentage", not "minusGoldPercentage".
		MinusGoldPercentage = DictionaryConvert.intValue<string, object>(Config, "minusPercentage", 0);

		MinusGoldViewAdLimit = DictionaryConvert.intValue<string, object>(Config, "minusGoldViewAdLimit", 0);

		ViewAdMinimumTime = DictionaryConvert.intValue<string, object>(Config, "viewAdMinimumTime", 0);
		ViewAdMinimumGold = DictionaryConvert.longValue<string, object>(Config, "viewAdMinimumGold", 0);

		ActivateRewardId = DictionaryConvert.intValue<string, object>(Config, "activateRewardId", 0);
	}
}

using System.Collections.Generic;

/// <summary>
/// The order sections (orderSection.json): {"maxGroupFinishCount": orders a chest takes, "config":
/// {id: OrderSectionConfig}}; and the player's "orderSection" table: {"main": {"sectionId"}}. The
/// next section is the one after the player's, or the player's when it is the last.
/// </summary>
public class OrderSectionDataHandler : DataHandler<OrderSectionDataHandler>
{
	private readonly Dictionary<int, OrderSectionConfig> _sectionConfigs = new Dictionary<int, OrderSectionConfig>();

	public int MaxGroupFinishCount
	{
		get { return _config.intValue("maxGroupFinishCount"); }
	}

	protected override void OnInit()
	{
		_configRelativeURL = "orderSection.json";
		_tableName = "orderSection";
	}

	protected override void OnLoadConfig()
	{
		_sectionConfigs.Clear();
		foreach (KeyValuePair<string, object> kvp in _config.dictionaryValue("config"))
		{
			OrderSectionConfig config = new OrderSectionConfig();
			config.ReloadConfig(kvp.Value.toDictionary());
			_sectionConfigs[config.Id] = config;
		}
	}

	private int SectionId
	{
		get { return (_userData.dictionaryValue("main") ?? new Dictionary<string, object>()).intValue("sectionId", 1); }
	}

	public OrderSectionConfig GetCurrentOrderSectionConfig()
	{
		return _sectionConfigs.objectValue(SectionId);
	}

	public OrderSectionConfig GetNextOrderSectionConfig()
	{
		return _sectionConfigs.objectValue(SectionId + 1) ?? GetCurrentOrderSectionConfig();
	}

	public List<ObjectKeyCount> GetCurrentOrderSectionReward()
	{
		return ConfigHandler<RewardDataHandler>.Instance.GetRewardList(GetCurrentOrderSectionConfig().RewardId);
	}

	public List<ObjectKeyCount> GetNextOrderSectionReward()
	{
		return ConfigHandler<RewardDataHandler>.Instance.GetRewardList(GetNextOrderSectionConfig().RewardId);
	}
}

using System.Collections.Generic;

/// <summary>
/// One foreman of a player: {id, configId, grade, level, mantoId: the manto it works on, effectTime:
/// how long its ability works there, activeAbilitySkillCountInHour: what its working ability brings
/// in an hour, cooldownTime: when its skill may be used again, weapon and armor: the instance ids of
/// the pieces it wears}; the config of its kind.
/// </summary>
public class ForemanData : IReloadData, IObject
{
	private readonly Dictionary<string, object> _data = new Dictionary<string, object>();

	public Dictionary<string, object> Data
	{
		get { return _data; }
	}

	public int Id { get; private set; }

	public int Grade { get; private set; }

	public int Level { get; private set; }

	public int MantoId { get; private set; }

	public int EffectTime { get; private set; }

	public int ActiveAbilitySkillCountInHour { get; private set; }

	public int WeaponInstanceId { get; private set; }

	public int ArmorInstanceId { get; private set; }

	public ForemanConfig ConfigData { get; private set; }

	/// <summary>
	/// Its level has no step up.
	/// </summary>
	public bool IsMaxLevel
	{
		get { return ConfigData.GetLevelCostId(Level) == 0; }
	}

	/// <summary>
	/// Its skill cools down: it may not be used again yet.
	/// </summary>
	public bool IsCooldown
	{
		get { return _data.intValue("cooldownTime") > NTPManger.Instance.time; }
	}

	public ObjectData GetObjectData
	{
		get { return ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("foreman", ConfigData.Id); }
	}

	public void ReloadData(Dictionary<string, object> data)
	{
		if (data.isEmpty())
			return;
		_data.addEntriesFromDictionary(data);
		Id = _data.intValue("id");
		Grade = _data.intValue("grade");
		Level = _data.intValue("level");
		MantoId = _data.intValue("mantoId");
		EffectTime = _data.intValue("effectTime");
		ActiveAbilitySkillCountInHour = _data.intValue("activeAbilitySkillCountInHour");
		WeaponInstanceId = _data.intValue("weapon");
		ArmorInstanceId = _data.intValue("armor");
		ConfigData = new ForemanConfig(_data.intValue("configId"));
	}
}

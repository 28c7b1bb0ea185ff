/*
 * Loads chest type rows from the "config" section of chestType.json into a dictionary keyed by
 * each row's chestId, then answers lookups against it. A chest id is found by matching type and an
 * inclusive player level range. For a chest id, the code returns its min and max rewards as pairs
 * through RewardDataHandler, or the weapon, armor and prop grade ranges. OnInit must run before
 * OnLoadConfig, because it creates the dictionary. The min and max fields are shared scratch state
 * that each grade-range call overwrites.
 */
using System.Collections.Generic;

public class ChestTypeDataHandler : ConfigHandler<ChestTypeDataHandler>
{
	/// <summary>
	/// Keyed by the chestId read from each row, not by the row's key in the config section.
	/// </summary>
	Dictionary<int, ChestTypeData> _chestTypeData;
	
	/// <summary>
	/// Scratch values for GetGradeRangeKeyCount. After a successful call they hold the prop
	/// category's range.
	/// </summary>
	int min;
	int max;

	public ChestTypeDataHandler()
	{
	}

	protected override void OnInit()
	{
		_configRelativeURL = "chestType.json";
		// OnLoadConfig clears and fills this instance, so it has to exist before any config load.
		_chestTypeData = new Dictionary<int, ChestTypeData>();
	}

	protected override void OnLoadConfig()
	{
		// Clearing first makes a reload replace the rows instead of adding to them.
		_chestTypeData.Clear();
		Dictionary<string, object> config = DictionaryConvert.dictionaryValue(_config, "config");
		foreach (KeyValuePair<string, object> kvp in config)
		{
			Dictionary<string, object> tempJsonObject = kvp.Value.toDictionary();
			ChestTypeData data = new ChestTypeData();
			data.ReloadConfig(tempJsonObject);
			// Dictionary.Add throws if two rows share a chestId.
			_chestTypeData.Add(data.chestId, data);
		}
	}

    public int GetChestId(string type, int level)
	{
		// Returns the first row met in enumeration order, so if two rows of one type have
		// overlapping level ranges, the result depends on that order.
		foreach (var kvp in _chestTypeData)
		{
		    ChestTypeData chestTypeData = kvp.Value;
		    // Both level bounds are inclusive, so a level equal to playerLevelMin or
		    // playerLevelMax belongs to that row.
		    if (chestTypeData.type == type && level >= chestTypeData.playerLevelMin && level <= chestTypeData.playerLevelMax)
		        return chestTypeData.chestId;
		}
		// 0 means no row matched both the type and the level.
		return 0;
	}

    /// <summary>
    /// 取出chestId的常规资源Key后面跟一个数量
    /// </summary>
    /// <param name="chestId">宝箱Id</param>
    /// <returns>资源的集合</returns>
    public List<ObjectKeyCount> GetResourceRangeKeyCount(int chestId)
    {
        List<ObjectKeyCount> objectKeyCounts = new List<ObjectKeyCount>();
        
        ChestTypeData chestTypeData;
        // An unknown chestId gives null rather than an empty list.
        if (_chestTypeData.TryGetValue(chestId, out chestTypeData))
        {
            List<ObjectKeyCount> minRewards = ConfigHandler<RewardDataHandler>.Instance.GetRewardData(chestTypeData.minReward);
            List<ObjectKeyCount> maxRewards = ConfigHandler<RewardDataHandler>.Instance.GetRewardData(chestTypeData.maxReward);

            foreach (ObjectKeyCount minReward in minRewards)
            {
                // Pairs are matched by key. A key that only appears in the max reward list is
                // never output.
                ObjectKeyCount maxReward = maxRewards.Find(x => x.key == minReward.key);
                objectKeyCounts.Add(minReward);
                // Entries alternate min then max per key: min [gold 10] and max [gold 50] give
                // [gold 10, gold 50].
                objectKeyCounts.Add(maxReward);
            }
            return objectKeyCounts;
        }
        return null;
    }

    /// <summary>
    /// 取出chestId同类装备（atm,wpn,rng）的品阶范围
    /// </summary>
    /// <returns>各类装备品阶范围</returns>
    public Dictionary<string, int> GetGradeRangeKeyCount(int chestId)
    {
        Dictionary<string, int> gradeRangeKeyCounts = new Dictionary<string, int>();

        ChestTypeData chestTypeData;
        if (_chestTypeData.TryGetValue(chestId, out chestTypeData))
        {
            // 武器
            int weaponGradeCount = chestTypeData.weapon.Keys.Count;
            // 遍历赋值局部最大值
            max = 0;
            // Grade keys are strings parsed with toInt. Because max starts at 0, only positive
            // grades can raise it.
            foreach (string grade in chestTypeData.weapon.Keys)
            {
                int gradeTemp = grade.toInt();
                if (gradeTemp > max)
                {
                    max = gradeTemp;
                }
            }
            // 对应类别品阶范围的最小值
            min = max - weaponGradeCount + 1;
            // 储存装备类别对应品阶范围
            gradeRangeKeyCounts.Add("weaponMinGrade", min);
            gradeRangeKeyCounts.Add("weaponMaxGrade", max);

            // 防具（和上面一样，下同）
            int armorGradeCount = chestTypeData.armor.Keys.Count;
            max = 0;
            foreach (string grade in chestTypeData.armor.Keys)
            {
                int gradeTemp = grade.toInt();
                if (gradeTemp > max)
                {
                    max = gradeTemp;
                }
            }
            min = max - armorGradeCount + 1;

            gradeRangeKeyCounts.Add("armorMinGrade", min);
            gradeRangeKeyCounts.Add("armorMaxGrade", max);

            // 饰品
            int propGradeCount = chestTypeData.prop.Keys.Count;
            max = 0;
            foreach (string grade in chestTypeData.prop.Keys)
            {
                int gradeTemp = grade.toInt();
                if (gradeTemp > max)
                {
                    max = gradeTemp;
                }
            }
            min = max - propGradeCount + 1;

            gradeRangeKeyCounts.Add("propMinGrade", min);
            gradeRangeKeyCounts.Add("propMaxGrade", max);

            return gradeRangeKeyCounts;
        }
        // An unknown chestId yields null rather than an empty dictionary.
        return null;
    }
}

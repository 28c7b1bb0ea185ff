using System.Collections.Generic;

/// <summary>
/// The ad upgrades of drawn cowboys, by the grade the cowboy's kind comes with (adModule.json's
/// {"upgradeCowboyAd": {grade: UpgradeCowboyAdData}}).
/// </summary>
public class AdModuleData
{
	private readonly Dictionary<int, UpgradeCowboyAdData> _upgradeCowboyAdDatas = new Dictionary<int, UpgradeCowboyAdData>();

	public AdModuleData(Dictionary<string, object> upgradeCowboyAd)
	{
		foreach (KeyValuePair<string, object> kvp in upgradeCowboyAd)
		{
			_upgradeCowboyAdDatas[kvp.Key.toInt()] = new UpgradeCowboyAdData(kvp.Key.toInt(), kvp.Value.toDictionary());
		}
	}

	/// <summary>
	/// Null when no upgrade is offered for cowboys of that grade.
	/// </summary>
	public UpgradeCowboyAdData GetUpgradeCowboyAdData(int grade)
	{
		return _upgradeCowboyAdDatas.objectValue(grade);
	}
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The ad upgrade offered for a cowboy drawn at one grade: its outcomes ({"weights": [
/// UpgradeCowboyAdWeightConfig]}) and the time the player last turned it down, kept on the device.
/// </summary>
public class UpgradeCowboyAdData
{
	private const string RejectTimeKey = "UpgradeCowboyAdRejectTime";

	private readonly int _grade;

	private readonly List<UpgradeCowboyAdWeightConfig> _weightConfigs;

	public UpgradeCowboyAdData(int grade, Dictionary<string, object> config)
	{
		_grade = grade;
		_weightConfigs = config.listValue("weights", new List<object>()).ConvertAll(x => new UpgradeCowboyAdWeightConfig(x.toDictionary()));
	}

	/// <summary>
	/// One of the outcomes at random, each as likely as its weight.
	/// </summary>
	public UpgradeCowboyAdWeightConfig GetWeightConfig()
	{
		int total = 0;
		foreach (UpgradeCowboyAdWeightConfig config in _weightConfigs)
			total += config.Weight;
		int pick = total.toCCRandomIndex();
		foreach (UpgradeCowboyAdWeightConfig config in _weightConfigs)
		{
			if (pick < config.Weight)
				return config;
			pick -= config.Weight;
		}
		return null;
	}

	public void SaveRejectTime()
	{
		PlayerPrefs.SetInt(RejectTimeKey + _grade, NTPManger.Instance.time);
		PlayerPrefs.Save();
	}
}

using System.Collections.Generic;

/// <summary>
/// An order section: {"id", "onMantoCowboyGrade", "onMantoCowboyLevel": the stars and levels the
/// foremen at work must add up to for the next, "rewardId": its chest's reward}.
/// </summary>
public class OrderSectionConfig
{
	public int Id { get; private set; }

	public int OnMantoCowboyGrade { get; private set; }

	public int OnMantoCowboyLevel { get; private set; }

	public int RewardId { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		Id = config.intValue("id");
		OnMantoCowboyGrade = config.intValue("onMantoCowboyGrade");
		OnMantoCowboyLevel = config.intValue("onMantoCowboyLevel");
		RewardId = config.intValue("rewardId");
	}
}

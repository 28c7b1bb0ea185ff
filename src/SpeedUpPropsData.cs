using System.Collections.Generic;

/// <summary>
/// The player's stock of a speed-up prop: {id, count, endTime: when the one in use ends,
/// recoverTime: when the next one refills}.
/// </summary>
public class SpeedUpPropsData
{
	public int Id { get; private set; }

	public SpeedUpPropsConfig Config { get; private set; }

	public long TotalCount { get; private set; }

	public int EndTime { get; private set; }

	public int RecoverTime { get; private set; }

	/// <summary>
	/// Seconds the prop in use still runs; negative once it has ended.
	/// </summary>
	public int RemainTime
	{
		get { return EndTime - NTPManger.Instance.time; }
	}

	public int PositiveRemainTime
	{
		get { return RemainTime < 0 ? 0 : RemainTime; }
	}

	public SpeedUpPropsData(SpeedUpPropsConfig config)
	{
		Config = config;
		Id = config.Id;
	}

	public void ReloadData(Dictionary<string, object> data)
	{
		TotalCount = data.longValue("count", TotalCount);
		EndTime = data.intValue("endTime", EndTime);
		RecoverTime = data.intValue("recoverTime", RecoverTime);
	}
}

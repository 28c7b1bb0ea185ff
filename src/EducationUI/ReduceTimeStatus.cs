namespace EducationUI
{
	/// <summary>
	/// Whether a countdown is still running.
	/// </summary>
	public enum ReduceTimeStatus
	{
		CountDown,
		NoCountDown
	}
}

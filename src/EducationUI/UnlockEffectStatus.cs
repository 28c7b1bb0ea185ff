namespace EducationUI
{
	/// <summary>
	/// Where the main screen's tab unlock animation is: Stop, none playing; Over, ended.
	/// </summary>
	public enum UnlockEffectStatus
	{
		Stop = 0,
		Over = 1
	}
}

/// <summary>
/// How Common.RemainingTimeAutoFormat writes a time.
/// </summary>
public enum SimpleTimeFormat
{
	/// <summary>
	/// Numbers with their units, from the largest unit that isn't zero, two units at most.
	/// </summary>
	NumberMinMaxFormatCount
}

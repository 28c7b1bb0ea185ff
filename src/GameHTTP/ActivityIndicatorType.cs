namespace GameHTTP
{
	/// <summary>
	/// Whether a request shows the busy indicator while it waits for its answer.
	/// </summary>
	public enum ActivityIndicatorType
	{
		None,
		Show
	}
}

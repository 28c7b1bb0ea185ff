namespace GameLib.NotificationCenter
{
	/// <summary>
	/// What a listener receives: the name posted, its source (a request, for results) and the data.
	/// </summary>
	public class NotificationMessage
	{
		public string Name;

		public object Source;

		public object UserInfo;
	}
}

namespace GameHTTP
{
	/// <summary>
	/// A server answer: its error code and its data.
	/// </summary>
	public class HTTPMessage
	{
		public ServerErrorCode ErrorCode;

		public object Data;
	}
}

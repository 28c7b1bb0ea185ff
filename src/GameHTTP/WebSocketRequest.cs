namespace GameHTTP
{
	/// <summary>
	/// A request sent over the game's web socket; the answer comes back as a WebSocketMessage.
	/// </summary>
	public class WebSocketRequest : HTTPRequest
	{
		public WebSocketRequest(string module, string action, OnResponse onResponse) : base(module, action, onResponse)
		{
		}

		public static WebSocketRequest CreateRequest(string module, string action, OnResponse onResponse)
		{
			return new WebSocketRequest(module, action, onResponse);
		}

		public override void RequestStart()
		{
			WebSocketManager.Instance.Send(this);
		}
	}
}

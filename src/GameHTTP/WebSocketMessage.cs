namespace GameHTTP
{
	/// <summary>
	/// A server answer that came over the web socket.
	/// </summary>
	public class WebSocketMessage : HTTPMessage
	{
	}
}

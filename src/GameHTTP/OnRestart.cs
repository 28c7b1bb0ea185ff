/*
 * Handed to ResponseErrorEvent; WebSocketManager passes Restart, which cleans and reconnects the
 * socket.
 */
namespace GameHTTP
{
	public delegate void OnRestart(ServerErrorCode errorCode);
}

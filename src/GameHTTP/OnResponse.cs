/*
 * Callback for a request's answer, which HTTPRequest.Answer calls after filling the message.
 */
namespace GameHTTP
{
	public delegate void OnResponse(HTTPRequest request, HTTPMessage message);
}

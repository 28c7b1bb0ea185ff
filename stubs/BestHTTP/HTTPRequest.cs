// Stand-in for the BestHTTP library's HTTP request: not BestHTTP. Send hands the body to the
// game-server stand-in in the same process; the answer reaches the callback on the next frame.
using System;
using System.Text;

namespace BestHTTP
{
	public class HTTPRequest
	{
		public readonly Uri Uri;

		public byte[] RawData;

		readonly Action<HTTPRequest, HTTPResponse> callback;

		public HTTPRequest(Uri uri, Action<HTTPRequest, HTTPResponse> callback)
		{
			Uri = uri;
			this.callback = callback;
		}

		public void Send()
		{
			string body = RawData == null ? string.Empty : Encoding.UTF8.GetString(RawData);
			HTTPManager.Logger.Log(Logger.Loglevels.Information, "POST " + Uri + " " + body);
			string answer = GameServer.Server.Instance.Receive(body);
			HTTPManager.OnNextFrame(() =>
			{
				HTTPManager.Logger.Log(Logger.Loglevels.Information, "answer " + answer);
				callback(this, new HTTPResponse(answer));
			});
		}
	}
}

// Stand-in for the BestHTTP library's web socket: not BestHTTP. Opening connects to the game-server
// stand-in in the same process; each text sent goes to it, and its answers and pushes reach
// OnMessage on the next frame. Only ws and wss addresses connect; any other fails with OnError.
using System;

namespace BestHTTP
{
	public class WebSocket
	{
		public readonly Uri Uri;

		public Action<WebSocket> OnOpen;

		public Action<WebSocket, string> OnMessage;

		public Action<WebSocket, string> OnError;

		public bool IsOpen { get; private set; }

		bool closed;

		public WebSocket(Uri uri)
		{
			Uri = uri;
		}

		public void Open()
		{
			HTTPManager.OnNextFrame(() =>
			{
				if (closed)
					return;
				if (Uri.Scheme != "ws" && Uri.Scheme != "wss")
				{
					closed = true;
					if (OnError != null)
						OnError(this, "cannot connect to " + Uri);
					return;
				}
				IsOpen = true;
				GameServer.Server.Instance.Connect(Receive);
				if (OnOpen != null)
					OnOpen(this);
			});
		}

		public void Send(string text)
		{
			HTTPManager.Logger.Log(Logger.Loglevels.Information, "send " + text);
			Receive(GameServer.Server.Instance.Receive(text));
		}

		public void Close()
		{
			closed = true;
			IsOpen = false;
			GameServer.Server.Instance.Disconnect(Receive);
		}

		void Receive(string text)
		{
			HTTPManager.OnNextFrame(() =>
			{
				if (!IsOpen)
					return;
				HTTPManager.Logger.Log(Logger.Loglevels.Information, "receive " + text);
				if (OnMessage != null)
					OnMessage(this, text);
			});
		}
	}
}

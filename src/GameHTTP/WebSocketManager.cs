using System;
using System.Collections.Generic;
using BestHTTP;

namespace GameHTTP
{
	/// <summary>
	/// The game's web socket to the server. It connects when first used, asks the game for its login
	/// each time the socket opens, sends the requests in order, matches each answer to its request by
	/// sequence number, raises the events for answers that need the game's attention and hands server
	/// pushes on.
	/// </summary>
	public class WebSocketManager : SingletonData<WebSocketManager>
	{
		public event Func<int> GetUserIdEvent;

		public event Action GetTokenEvent;

		public event Action<string, ServerErrorCode, ErrorPopupType, bool, OnRestart> ResponseErrorEvent;

		public event Action NewAppVersionEvent;

		public event Action<int> MaintanceEvent;

		public event Action ConnectFailEvent;

		public event Action ForceOfflineEvent;

		/// <summary>
		/// A message the server sent unasked: {module, action, time, data}.
		/// </summary>
		public event Action<Dictionary<string, object>> DispatchMessageEvent;

		private WebSocket _socket;

		private long _sequence;

		private readonly Dictionary<long, WebSocketRequest> _waiting = new Dictionary<long, WebSocketRequest>();

		private readonly List<string> _unsent = new List<string>();

		protected override void OnInit()
		{
			Connect();
		}

		public int UserId
		{
			get { return GetUserIdEvent == null ? 0 : GetUserIdEvent(); }
		}

		/// <summary>
		/// Closes the socket and drops every request still waiting; the next request connects again.
		/// </summary>
		public void Clean()
		{
			if (_socket != null)
			{
				_socket.Close();
				_socket = null;
			}
			_waiting.Clear();
			_unsent.Clear();
		}

		internal void Send(WebSocketRequest request)
		{
			_sequence++;
			_waiting[_sequence] = request;
			Dictionary<string, object> message = request.Message();
			message["sequence"] = _sequence;
			string text = JsonParse.SerializeObject(message);
			if (_socket != null && _socket.IsOpen)
			{
				_socket.Send(text);
			}
			else
			{
				_unsent.Add(text);
				Connect();
			}
		}

		internal void ResponseError(HTTPRequest request, HTTPMessage message)
		{
			switch (message.ErrorCode)
			{
			case ServerErrorCode.ERROR_APP_VERSION:
				if (NewAppVersionEvent != null)
					NewAppVersionEvent();
				return;
			case ServerErrorCode.SERVER_MAINTENANCE:
				if (MaintanceEvent != null)
				{
					object restoreTime;
					var data = message.Data as Dictionary<string, object>;
					MaintanceEvent(data != null && data.TryGetValue("restoreTime", out restoreTime) ? Convert.ToInt32(restoreTime) : 0);
				}
				return;
			case ServerErrorCode.SOCKET_TOKEN_WRONG:
				if (ForceOfflineEvent != null)
					ForceOfflineEvent();
				return;
			}
			if (request.PopupType != ErrorPopupType.None && ResponseErrorEvent != null)
			{
				ResponseErrorEvent(string.Empty, message.ErrorCode, request.PopupType, false, Restart);
			}
		}

		/// <summary>
		/// Connects again, which logs in again.
		/// </summary>
		private void Restart(ServerErrorCode errorCode)
		{
			Clean();
			Connect();
		}

		/// <summary>
		/// Opens the socket unless it is open or opening; once open, the game is asked for its login.
		/// </summary>
		public void Connect()
		{
			if (_socket != null)
			{
				return;
			}
			_socket = new WebSocket(new Uri(CommonConfig.WebSocketUrl));
			_socket.OnOpen = OnOpen;
			_socket.OnMessage = OnMessage;
			_socket.OnError = OnError;
			_socket.Open();
		}

		private void OnOpen(WebSocket socket)
		{
			if (GetTokenEvent != null)
			{
				GetTokenEvent();
			}
			foreach (string text in _unsent)
			{
				socket.Send(text);
			}
			_unsent.Clear();
		}

		private void OnError(WebSocket socket, string error)
		{
			Common.Log("WebSocket error: " + error);
			_socket = null;
			if (ConnectFailEvent != null)
			{
				ConnectFailEvent();
			}
		}

		private void OnMessage(WebSocket socket, string text)
		{
			var answer = JsonParse.DeserializeObject<Dictionary<string, object>>(text);
			object sequence;
			if (!answer.TryGetValue("sequence", out sequence))
			{
				object time;
				if (answer.TryGetValue("time", out time))
				{
					NTPManger.Instance.SetServerTime(Convert.ToInt32(time));
				}
				if (DispatchMessageEvent != null)
				{
					DispatchMessageEvent(answer);
				}
				return;
			}
			WebSocketRequest request;
			if (_waiting.TryGetValue((long)sequence, out request))
			{
				_waiting.Remove((long)sequence);
				request.Answer(new WebSocketMessage(), answer);
			}
		}
	}
}

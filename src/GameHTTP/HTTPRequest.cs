using System;
using System.Collections.Generic;
using System.Text;

namespace GameHTTP
{
	/// <summary>
	/// One request to a server module's action, with its params; the answer goes to the callback.
	/// </summary>
	public class HTTPRequest
	{
		public readonly string Module;

		public readonly string Action;

		public readonly Dictionary<string, object> Params = new Dictionary<string, object>();

		public object userData;

		public ErrorPopupType PopupType = ErrorPopupType.Confirm;

		public ActivityIndicatorType IndicatorType = ActivityIndicatorType.Show;

		public bool SetUserIdAsParam = true;

		protected readonly OnResponse _onResponse;

		public HTTPRequest(string module, string action, OnResponse onResponse)
		{
			Module = module;
			Action = action;
			_onResponse = onResponse;
		}

		public void SetParams(string key, object value)
		{
			Params[key] = value;
		}

		/// <summary>
		/// Posts the request to the server's address; the answer comes back as an HTTPMessage.
		/// </summary>
		public virtual void RequestStart()
		{
			var request = new BestHTTP.HTTPRequest(new Uri(CommonConfig.ServerUrl), (sent, response) =>
			{
				Answer(new HTTPMessage(), JsonParse.DeserializeObject<Dictionary<string, object>>(response.DataAsText));
			});
			request.RawData = Encoding.UTF8.GetBytes(JsonParse.SerializeObject(Message()));
			request.Send();
		}

		/// <summary>
		/// What is sent: the module, the action and the params, with the user's id among them when
		/// SetUserIdAsParam is on.
		/// </summary>
		internal Dictionary<string, object> Message()
		{
			var sentParams = new Dictionary<string, object>(Params);
			if (SetUserIdAsParam)
			{
				sentParams["userId"] = WebSocketManager.Instance.UserId;
			}
			return new Dictionary<string, object>
			{
				{"module", Module},
				{"action", Action},
				{"params", sentParams}
			};
		}

		/// <summary>
		/// Fills the message from the server's answer ({time, errorCode, data}), sets the server time,
		/// lets the WebSocketManager raise what an error needs, then calls the callback.
		/// </summary>
		internal void Answer(HTTPMessage message, Dictionary<string, object> answer)
		{
			object value;
			if (answer.TryGetValue("time", out value))
			{
				NTPManger.Instance.SetServerTime(Convert.ToInt32(value));
			}
			message.ErrorCode = answer.TryGetValue("errorCode", out value) ? (ServerErrorCode)Convert.ToInt32(value) : ServerErrorCode.NO_ERROR;
			message.Data = answer.TryGetValue("data", out value) ? value : null;
			if (message.ErrorCode != ServerErrorCode.NO_ERROR)
			{
				WebSocketManager.Instance.ResponseError(this, message);
			}
			if (_onResponse != null)
			{
				_onResponse(this, message);
			}
		}
	}
}

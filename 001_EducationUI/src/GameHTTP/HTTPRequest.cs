using System.Collections.Generic;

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

		public virtual void RequestStart()
		{
		}
	}
}

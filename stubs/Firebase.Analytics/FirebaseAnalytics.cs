// Stand-in for the Firebase Analytics SDK: not Firebase. Nothing is sent anywhere; each event is
// written to the engine's log with its parameters.
using System.Linq;

namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		public const string EventLogin = "login";

		public const string EventSignUp = "sign_up";

		public const string EventSpendVirtualCurrency = "spend_virtual_currency";

		public const string EventTutorialComplete = "tutorial_complete";

		public const string ParameterItemName = "item_name";

		public const string ParameterSignUpMethod = "method";

		public const string ParameterValue = "value";

		public const string ParameterVirtualCurrencyName = "virtual_currency_name";

		public static void LogEvent(string name, string parameterName, string parameterValue)
		{
			LogEvent(name, new Parameter(parameterName, parameterValue));
		}

		public static void LogEvent(string name, params Parameter[] parameters)
		{
			UnityEngine.Debug.Log("analytics " + name + " " + string.Join(", ", parameters.Select(p => p.Name + "=" + p.Value)));
		}
	}
}

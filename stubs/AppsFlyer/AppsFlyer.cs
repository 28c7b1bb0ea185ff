// Stand-in for the AppsFlyer SDK (global class, as the game calls it): not AppsFlyer. Nothing is
// sent anywhere; each event is written to the engine's log with its values.
using System.Collections.Generic;
using System.Linq;

public static class AppsFlyer
{
	public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
	{
		UnityEngine.Debug.Log("appsflyer " + eventName + " " + string.Join(", ", eventValues.Select(v => v.Key + "=" + v.Value)));
	}
}

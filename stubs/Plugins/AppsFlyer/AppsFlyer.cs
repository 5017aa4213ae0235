// Stand-in for the AppsFlyer SDK's tracker: the service is unavailable here, so nothing is sent.
using System.Collections.Generic;

public static class AppsFlyer
{
	public static void setAppID(string appID) { }

	public static void init(string devKey, string callbackObject)
	{
		UnityEngine.Debug.LogWarning("AppsFlyer: the service is unavailable; no event is tracked");
	}

	public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues) { }
}

// Stand-in for AndroidPluginsJ, the game's Android plugin (Flurry analytics and the device's
// mail app): there is no device here, so each call is only logged with its arguments.
using UnityEngine;

public static class AndroidPluginsJ
{
	public static void FlurryEventTypeA(string eventName, string value)
	{
		Debug.Log("AndroidPluginsJ.FlurryEventTypeA(" + eventName + ", " + value + ")");
	}

	public static void MailCall() { Debug.Log("AndroidPluginsJ.MailCall()"); }
}

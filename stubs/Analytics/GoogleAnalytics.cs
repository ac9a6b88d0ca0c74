// Stand-in for the analytics service: logs each screen view.
using UnityEngine;

public static class GoogleAnalytics
{
	public static void LogScreenView (string screenName)
	{
		Debug.Log ("Screen view: " + screenName);
	}
}

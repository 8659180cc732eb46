using UnityEngine;

/// <summary>
/// Analytics front: sessions, screens and events are written to the log; no outside service.
/// </summary>
public class AnalyticsScript : Analytics.MonoSingleton<AnalyticsScript>
{
	private float sessionStart;

	public void StartSession()
	{
		sessionStart = Time.realtimeSinceStartup;
		Debug.Log("[Analytics] StartSession");
	}

	public void StopSession()
	{
		Debug.Log("[Analytics] StopSession after " + (Time.realtimeSinceStartup - sessionStart) + " s");
	}

	public void LogScreen(string screen)
	{
		Debug.Log("[Analytics] Screen: " + screen);
	}

	public void LogEvent(string category, string action = "", string label = "", long value = 0)
	{
		Debug.Log("[Analytics] Event: " + category + " | " + action + " | " + label + " | " + value);
	}
}

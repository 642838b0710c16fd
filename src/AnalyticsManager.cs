using System.Collections;
using UnityEngine;

/// <summary>
/// Persistent singleton that sends game events to the analytics server.
/// </summary>
public class AnalyticsManager : MonoBehaviour {
	private static AnalyticsManager _instance = null;

	private string EventUrl = "http://analytics.example/collect?";

	/// <summary>
	/// Falls back to a scene search when Awake has not run yet; the result can still be null.
	/// </summary>
	public static AnalyticsManager getInstance () {
		if (_instance == null){
			_instance = FindObjectOfType(typeof(AnalyticsManager)) as AnalyticsManager;
		}
		return _instance;
	}

	void Awake ()
	{
		// A copy woken on a later menu load gives way to the persistent one.
		if (_instance != null && _instance != this) {
			Destroy(gameObject);
			return;
		}
		_instance = this;
		DontDestroyOnLoad(transform.gameObject);
	}

	/// <summary>
	/// Sends one event; the response is ignored.
	/// </summary>
	public IEnumerator SendEvent(string category, string action, string label)
	{
		string url = EventUrl;
		url += "category=" + WWW.EscapeURL(category) + "&";
		url += "action=" + WWW.EscapeURL(action) + "&";
		url += "label=" + WWW.EscapeURL(label) + "&";
		url += "deviceId=" + SystemInfo.deviceUniqueIdentifier;

		WWW www = new WWW (url);
		yield return www;
	}
}

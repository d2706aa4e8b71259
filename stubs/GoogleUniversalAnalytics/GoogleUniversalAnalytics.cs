// Stands in for the Google Universal Analytics plugin (GoogleUniversalAnalytics). No network: a hit
// is the key/value pairs the code adds, under their Measurement Protocol names (t, ec, ea, el, ev,
// cd, in, ip, ...), together with v, tid, cid and an from initialize. sendHit logs it as the payload
// it would post and keeps it in SentHits (cleared, with the rest of the state, by EngineHost.Reset).
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class GoogleUniversalAnalytics
{
	public enum HitType { Appview, Event, Item, Exception }

	public static readonly GoogleUniversalAnalytics Instance = new GoogleUniversalAnalytics();

	public static readonly List<Dictionary<string, string>> SentHits = new List<Dictionary<string, string>>();

	public bool analyticsDisabled;

	private string trackingID, clientID, appName, appVersion;
	private bool useHTTPS;
	private Dictionary<string, string> hit;

	static GoogleUniversalAnalytics()
	{
		EngineHost.OnReset += () => {
			SentHits.Clear();
			Instance.analyticsDisabled = false;
			Instance.trackingID = Instance.clientID = Instance.appName = Instance.appVersion = null;
			Instance.hit = null;
		};
	}

	public void initialize(string trackingID, string clientID, string appName, string appVersion, bool useHTTPS)
	{
		this.trackingID = trackingID;
		this.clientID = clientID;
		this.appName = appName;
		this.appVersion = appVersion;
		this.useHTTPS = useHTTPS;
		Debug.Log("[GUA] initialize " + trackingID + " client " + clientID + " app " + appName + " " + appVersion);
	}

	public void beginHit(HitType type)
	{
		hit = new Dictionary<string, string>();
		hit["v"] = "1";
		hit["tid"] = trackingID;
		hit["cid"] = clientID;
		hit["an"] = appName;
		hit["t"] = type.ToString().ToLowerInvariant();
	}

	// Each add… is ignored unless a hit was begun.
	private void add(string key, string value)
	{
		if (hit != null)
			hit[key] = value;
	}

	private static string num(double v)
	{
		return v.ToString(CultureInfo.InvariantCulture);
	}

	// null means the version given to initialize.
	public void addApplicationVersion(string version) { add("av", version ?? appVersion); }
	public void addContentDescription(string description) { add("cd", description); }
	public void addItemName(string name) { add("in", name); }
	public void addItemPrice(double price) { add("ip", num(price)); }
	public void addItemQuantity(int quantity) { add("iq", num(quantity)); }
	public void addItemCode(string code) { add("ic", code); }
	public void addItemCategory(string category) { add("iv", category); }
	public void addEventCategory(string category) { add("ec", category); }
	public void addEventAction(string action) { add("ea", action); }
	public void addEventLabel(string label) { add("el", label); }
	public void addEventValue(int value) { add("ev", num(value)); }
	public void addScreenResolution(int width, int height) { add("sr", width + "x" + height); }
	public void addViewportSize(int width, int height) { add("vp", width + "x" + height); }
	public void addScreenColors(int depth) { add("sd", depth + "-bits"); }
	public void addUserLanguage(string language) { add("ul", language); }

	public void sendHit()
	{
		if (hit == null) {
			Debug.LogWarning("[GUA] sendHit without beginHit");
			return;
		}
		Dictionary<string, string> sent = hit;
		hit = null;
		string payload = string.Join("&", System.Linq.Enumerable.Select(sent, p => p.Key + "=" + p.Value));
		if (analyticsDisabled) {
			Debug.Log("[GUA] disabled, not sent: " + payload);
			return;
		}
		SentHits.Add(sent);
		Debug.Log("[GUA] would send to " + (useHTTPS ? "https" : "http") + ": " + payload);
	}

	// A negative value means the event carries none.
	public void sendEventHit(string category, string action, string label, int value)
	{
		beginHit(HitType.Event);
		addEventCategory(category);
		addEventAction(action);
		addEventLabel(label);
		if (value >= 0)
			addEventValue(value);
		sendHit();
	}

	public void sendExceptionHit(string description, bool isFatal)
	{
		beginHit(HitType.Exception);
		add("exd", description);
		add("exf", isFatal ? "1" : "0");
		sendHit();
	}
}

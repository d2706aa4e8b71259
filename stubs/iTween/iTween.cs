// Stand-in for the iTween library: MoveTo/ScaleTo add an iTween component to the target that moves it
// each frame (along a path as straight segments at even speed) and sends oncomplete when done.
// Eases: linear and the default easeOutExpo; any other ease would run as linear.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutExpo }

	string type;            // "move" or "scale"
	Hashtable args;
	string tweenName;
	float time = 1f, delay, elapsed, waited;
	bool isLocal, ignoreTimeScale, started, stopped;
	EaseType ease = EaseType.easeOutExpo;
	Vector3[] points;       // the way from start to end
	float[] lengths;        // distance from the first point to each point

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	// Stops the tweens of that name on target, where they are.
	public static void StopByName(GameObject target, string name)
	{
		foreach (iTween t in target.GetComponents<iTween>())
			if (t.tweenName == name) t.Stop();
	}

	static void Launch(GameObject target, string type, Hashtable raw)
	{
		Hashtable a = new Hashtable();
		foreach (DictionaryEntry e in raw) a[e.Key.ToString().ToLowerInvariant()] = e.Value;
		// A new tween of a kind replaces the one running on the object.
		foreach (iTween old in target.GetComponents<iTween>())
			if (old.type == type) old.Stop();
		iTween t = target.AddComponent<iTween>();
		t.type = type;
		t.args = a;
		t.tweenName = a["name"] as string;
		if (a.ContainsKey("time")) t.time = System.Convert.ToSingle(a["time"]);
		if (a.ContainsKey("delay")) t.delay = System.Convert.ToSingle(a["delay"]);
		if (a.ContainsKey("islocal")) t.isLocal = (bool)a["islocal"];
		if (a.ContainsKey("ignoretimescale")) t.ignoreTimeScale = (bool)a["ignoretimescale"];
		if (a.ContainsKey("easetype"))
			t.ease = a["easetype"] is EaseType ? (EaseType)a["easetype"] : EaseType.linear;
	}

	void Stop()
	{
		stopped = true;
		enabled = false;
		Destroy(this);
	}

	Vector3 Current
	{
		get
		{
			if (type == "scale") return transform.localScale;
			return isLocal ? transform.localPosition : transform.position;
		}
		set
		{
			if (type == "scale") transform.localScale = value;
			else if (isLocal) transform.localPosition = value;
			else transform.position = value;
		}
	}

	// Takes the start value now and builds the way to the end.
	void Begin()
	{
		Vector3 start = Current;
		List<Vector3> way = new List<Vector3> { start };
		string key = type == "move" ? "position" : "scale";
		if (type == "move" && args["path"] is Vector3[])
		{
			Vector3[] path = (Vector3[])args["path"];
			// Like iTween's movetopath: from where it is to the first node, then node by node.
			for (int i = 0; i < path.Length; i++)
				if (i > 0 || path[0] != start) way.Add(path[i]);
		}
		else
		{
			Vector3 end = start;
			if (args[key] is Vector3) end = (Vector3)args[key];
			else if (args[key] is Transform)
			{
				Transform tr = (Transform)args[key];
				end = type == "scale" ? tr.localScale : (isLocal ? tr.localPosition : tr.position);
			}
			if (args.ContainsKey("x")) end.x = System.Convert.ToSingle(args["x"]);
			if (args.ContainsKey("y")) end.y = System.Convert.ToSingle(args["y"]);
			if (args.ContainsKey("z")) end.z = System.Convert.ToSingle(args["z"]);
			way.Add(end);
		}
		points = way.ToArray();
		lengths = new float[points.Length];
		for (int i = 1; i < points.Length; i++)
			lengths[i] = lengths[i - 1] + Vector3.Distance(points[i - 1], points[i]);
		if (args.ContainsKey("speed"))
		{
			float speed = System.Convert.ToSingle(args["speed"]);
			time = speed > 0f ? lengths[lengths.Length - 1] / speed : 0f;
		}
	}

	// The point at fraction f (0..1) of the way's length.
	Vector3 At(float f)
	{
		float total = lengths[lengths.Length - 1];
		if (points.Length == 1 || total <= 0f) return points[points.Length - 1];
		float d = f * total;
		for (int i = 1; i < points.Length; i++)
		{
			if (d <= lengths[i] || i == points.Length - 1)
			{
				float seg = lengths[i] - lengths[i - 1];
				return seg > 0f ? Vector3.Lerp(points[i - 1], points[i], (d - lengths[i - 1]) / seg) : points[i];
			}
		}
		return points[points.Length - 1];
	}

	void Update()
	{
		if (stopped || args == null) return;
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (waited < delay) { waited += dt; return; }
		if (!started) { started = true; Begin(); }
		else elapsed += dt;

		float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		float f = ease == EaseType.easeOutExpo ? 1f - Mathf.Pow(2f, -10f * t) : t;
		Current = At(t >= 1f ? 1f : f);
		if (t < 1f) return;

		Stop();
		if (args.ContainsKey("oncomplete"))
		{
			GameObject receiver = args["oncompletetarget"] as GameObject;
			if (receiver == null) receiver = gameObject;
			string method = args["oncomplete"] as string;
			if (args.ContainsKey("oncompleteparams"))
				receiver.SendMessage(method, args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
			else
				receiver.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		}
	}
}

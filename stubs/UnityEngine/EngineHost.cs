// Stands in for part of the Unity engine: the player loop (frames, messages, scenes, prefabs, input injection).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>Raised by Reset so that other stand-ins clear their static state.</summary>
		public static event Action OnReset;
		/// <summary>Raised each frame after input is read, before Start/Update.</summary>
		public static event Action BeforeUpdate;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Behaviour> live = new List<Behaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		internal static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly List<GameObject> pendingObjects = new List<GameObject>();
		internal static int suspend, buildingPrefab;

		internal class InvokeEntry { public MonoBehaviour owner; public string method; public double due; }

		// ---- registration ----
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterPrefab(string path, Func<GameObject> build) { prefabBuilders[path] = build; }
		internal static bool HasScene(string name) { return scenes.ContainsKey(name); }

		internal static GameObject LoadPrefab(string path)
		{
			if (prefabs.TryGetValue(path, out GameObject p) && p != null) return p;
			if (!prefabBuilders.TryGetValue(path, out Func<GameObject> build)) return null;
			buildingPrefab++;
			try { p = build(); }
			finally { buildingPrefab--; }
			prefabs[path] = p;
			return p;
		}

		/// <summary>Destroys every object at once and brings the engine back to its starting state.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
			objects.Clear(); live.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); loads.Clear();
			scenes.Clear(); prefabBuilders.Clear(); prefabs.Clear(); pendingObjects.Clear();
			suspend = 0; buildingPrefab = 0;
			Time.ResetClock();
			Input.ResetState();
			Application.ResetState();
			Resources.ResetCache();
			Random.Reset();
			PlayerPrefs.Load();
			OnReset?.Invoke();
		}

		// ---- running frames ----
		public static void RunFrames(int n) { for (int i = 0; i < n; i++) Step(); }

		/// <summary>Runs frames until s seconds of game time have passed (real frame time while Time.timeScale is 0).</summary>
		public static void RunSeconds(float s)
		{
			double target = Time.timeD + s, realTarget = Time.realD + s;
			while (Time.timeD < target - 1e-6 && !(Time.timeScale <= 0f && Time.realD >= realTarget - 1e-6)) Step();
		}

		/// <summary>Runs one frame in Unity's order.</summary>
		public static void Step()
		{
			Time.BeginFrame();
			Input.BeginFrame();
			try { BeforeUpdate?.Invoke(); }
			catch (Exception e) { Debug.LogException(e); }
			RunStarts();
			while (Time.fixedD + Time.fixedDeltaTime <= Time.timeD + 1e-9)
			{
				Time.BeginFixed();
				foreach (Behaviour b in live.ToArray()) if (b.live && b.started) Send(b, "FixedUpdate", null, false);
				Physics2D.StepWorld(Time.fixedDeltaTime);
				Time.EndFixed();
			}
			RunStarts();
			foreach (Behaviour b in live.ToArray()) if (b.live && b.started) Send(b, "Update", null, false);
			RunInvokes();
			RunCoroutines();
			foreach (Behaviour b in live.ToArray()) if (b.live && b.started) Send(b, "LateUpdate", null, false);
			// OnGUI is sent once per frame here, unlike Unity, which calls it several times a
			// frame, once for each GUI event such as layout and repaint.
			foreach (Behaviour b in live.ToArray()) if (b.live && b.started) Send(b, "OnGUI", null, false);
			RunDestroys();
			RunLoads();
		}

		static void RunStarts()
		{
			for (bool any = true; any;)
			{
				any = false;
				foreach (Behaviour b in live.ToArray())
					if (b.live && !b.started) { b.started = true; any = true; Send(b, "Start", null, false); }
			}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && c.Ready()) c.Resume();
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry i in invokes.ToArray())
			{
				if (i.due > Time.timeD + 1e-9 || !invokes.Contains(i)) continue;
				invokes.Remove(i);
				if (i.owner == null) continue;
				if (!Send(i.owner, i.method, null, false))
					Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
			}
		}

		static void RunDestroys()
		{
			for (int guard = 0; guard < 100; guard++)
			{
				var due = destroyQueue.FindAll(d => d.Value <= Time.timeD + 1e-9);
				if (due.Count == 0) return;
				destroyQueue.RemoveAll(d => d.Value <= Time.timeD + 1e-9);
				foreach (var d in due) DestroyNow(d.Key);
			}
		}

		// ---- scenes ----
		// A held async load (allowSceneActivation false) holds the async loads behind it, not the plain ones.
		static void RunLoads()
		{
			bool held = false;
			foreach (AsyncOperation op in loads.ToArray())
			{
				if (!op.sync)
				{
					// An async load that may activate finishes at the end of the same frame that
					// queued it, and one that is held sits at 0.9 progress; Unity loads in the
					// background and finishes on a later frame.
					if (!held) op.progress = Math.Max(op.progress, 0.9f);
					held |= !op.allowSceneActivation;
					if (held) continue;
				}
				loads.RemoveAll(x => ReferenceEquals(x, op));
				LoadNow(op.sceneName, op.additive);
				op.progress = 1f;
				op.isDone = true;
			}
		}

		// Loads a scene at once, as the player does with its first scenes before any frame runs.
		public static void LoadScene(string name, bool additive) { LoadNow(name, additive); }

		static void LoadNow(string name, bool additive)
		{
			if (!additive)
			{
				foreach (GameObject go in objects.ToArray())
					if (!go.destroyed && !go.dontDestroy && !go.asset && go.transform.parent == null) DestroyNow(go);
			}
			suspend++;
			try { scenes[name](); }
			catch (Exception e) { Debug.LogException(e); }
			finally { suspend--; }
			FlushPending();
		}

		// ---- activation: Awake, OnEnable, OnDisable follow the object's state ----
		internal static void MarkPending(GameObject go)
		{
			if (go.pending) return;
			go.pending = true;
			pendingObjects.Add(go);
		}

		internal static void FlushPending()
		{
			if (suspend > 0) return;
			GameObject[] list = pendingObjects.ToArray();
			pendingObjects.Clear();
			foreach (GameObject go in list) go.pending = false;
			foreach (GameObject go in list) if (!go.destroyed) RefreshObject(go);
		}

		internal static void RefreshTree(GameObject go)
		{
			RefreshObject(go);
			foreach (Transform child in go.transform) RefreshTree(child.gameObject);
		}

		static void RefreshObject(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) if (c is Behaviour b) Refresh(b);
		}

		internal static void Refresh(Behaviour b)
		{
			GameObject go = b.gameObject;
			if (suspend > 0) { MarkPending(go); return; }
			if (b.destroyed) return;
			if (!b.awoken && !b.destroying && go.activeInHierarchy)
			{
				b.awoken = true;
				Send(b, "Awake", null, false);
			}
			bool should = !b.destroying && b.enabled && go.activeInHierarchy;
			if (should && !b.live)
			{
				b.live = true;
				live.Add(b);
				Send(b, "OnEnable", null, false);
			}
			else if (!should && b.live)
			{
				b.live = false;
				live.RemoveAll(x => ReferenceEquals(x, b));
				Send(b, "OnDisable", null, false);
			}
			if ((b.destroying || !go.activeInHierarchy) && b is MonoBehaviour m) m.StopAllCoroutines();
		}

		// ---- destruction ----
		internal static void DestroyNow(Object obj)
		{
			if (obj is null || obj.destroyed) return;
			if (obj is GameObject go)
			{
				var tree = new List<GameObject>();
				Collect(go, tree);
				foreach (GameObject g in tree) g.destroying = true;
				foreach (GameObject g in tree) RefreshObject(g);
				foreach (GameObject g in tree)
					foreach (Component c in g.components.ToArray())
						if (c is Behaviour b && b.awoken) Send(b, "OnDestroy", null, false);
				go.transform.Unlink();
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.components) Forget(c);
					g.destroyed = true;
					objects.RemoveAll(x => ReferenceEquals(x, g));
				}
			}
			else if (obj is Transform)
				Debug.LogError("Destroying the transform component is not allowed.");
			else if (obj is Component comp)
			{
				if (comp is Behaviour b)
				{
					b.destroying = true;
					Refresh(b);
					if (b.awoken) Send(b, "OnDestroy", null, false);
				}
				comp.gameObject.components.RemoveAll(x => ReferenceEquals(x, comp));
				Forget(comp);
			}
			else obj.destroyed = true;
		}

		static void Collect(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform child in go.transform) Collect(child.gameObject, into);
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			if (c is Behaviour b && b.live) { b.live = false; live.RemoveAll(x => ReferenceEquals(x, b)); }
			if (c is MonoBehaviour m) { m.StopAllCoroutines(); invokes.RemoveAll(i => ReferenceEquals(i.owner, m)); }
		}

		// ---- messages by name, found by reflection on the script's class and its bases ----
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

		static MethodInfo[] Methods(Type type, string name)
		{
			if (methodCache.TryGetValue((type, name), out MethodInfo[] found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition && !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition()))
						list.Add(m);
			found = list.ToArray();
			methodCache[(type, name)] = found;
			return found;
		}

		/// <summary>Calls the named method; false when the object has none. A returned IEnumerator starts as a coroutine.</summary>
		internal static bool Send(Component target, string name, object arg, bool hasArg)
		{
			MethodInfo[] ms = Methods(target.GetType(), name);
			if (ms.Length == 0) return false;
			object result = Invoke(target, ms, arg, hasArg);
			if (result is IEnumerator e && target is MonoBehaviour mb && mb.gameObject.activeInHierarchy) mb.StartCoroutine(e);
			return true;
		}

		internal static object Call(Component target, string name, object arg, bool hasArg)
		{
			MethodInfo[] ms = Methods(target.GetType(), name);
			return ms.Length == 0 ? null : Invoke(target, ms, arg, hasArg);
		}

		static object Invoke(Component target, MethodInfo[] ms, object arg, bool hasArg)
		{
			Predicate<MethodInfo> one = m => m.GetParameters().Length == 1 && (arg == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(arg));
			Predicate<MethodInfo> none = m => m.GetParameters().Length == 0;
			MethodInfo pick = hasArg ? Array.Find(ms, one) ?? Array.Find(ms, none) : Array.Find(ms, none) ?? Array.Find(ms, one);
			if (pick == null) { Debug.LogError("Failed to call function " + ms[0].Name + " of class " + target.GetType().Name); return null; }
			object[] args = null;
			if (pick.GetParameters().Length == 1)
			{
				Type pt = pick.GetParameters()[0].ParameterType;
				args = new[] { arg ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
			}
			try { return pick.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
		}

		// ---- application events ----
		/// <summary>Sends OnApplicationQuit to every script and saves PlayerPrefs, as Unity does on quitting.</summary>
		public static void Quit()
		{
			Broadcast("OnApplicationQuit", null, false);
			PlayerPrefs.Save();
		}

		/// <summary>Sends OnApplicationPause(paused) to every script, as when the app goes to or comes back from the background.</summary>
		public static void Pause(bool paused)
		{
			Broadcast("OnApplicationPause", paused, true);
		}

		static void Broadcast(string message, object arg, bool hasArg)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour && !c.destroyed) Send(c, message, arg, hasArg);
		}

		// ---- input injection ----
		/// <summary>Queues the mouse (button 0, one touch) state for the next frame; each frame takes one queued state.</summary>
		public static void SetMouse(Vector2 screenPos, bool down) { Input.QueueMouse(screenPos, down); }
		/// <summary>GetKeyDown(key) is true for exactly the next frame.</summary>
		public static void PressKey(KeyCode key) { Input.QueueKey(key); }
	}
}

// Stands in for part of the Unity engine: UnityEngine.Object (null semantics, Instantiate, Destroy, Find).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

	public class Object
	{
		static int nextId;
		internal int id = ++nextId;
		internal bool destroyed;
		string objName = "";

		public virtual string name { get { return objName; } set { objName = value; } }
		public HideFlags hideFlags { get; set; }
		public int GetInstanceID() { return id; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		static bool IsNull(Object o) { return o is null || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other)
		{
			if (other is Object o) return this == o;
			return other == null && destroyed;
		}
		public override int GetHashCode() { return id; }

		// ---- Instantiate: a deep copy, following Unity's serialization rules ----
		public static Object Instantiate(Object original) { return Clone(original, false, Vector3.zero, Quaternion.identity); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, false, Vector3.zero, Quaternion.identity); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, true, position, rotation); }

		static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGo is null)
			{
				// Anything that is neither a GameObject nor a Component gets a shallow
				// MemberwiseClone here, so its reference fields still point at the original's
				// objects. Unity instead makes a serialized copy of such objects.
				Object copy = (Object)original.MemberwiseClone();
				copy.id = ++nextId;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root;
			EngineHost.suspend++;
			try
			{
				root = CopyTree(srcGo, null, map);
				root.name = srcGo.name + "(Clone)";
				foreach (var pair in new List<KeyValuePair<object, object>>(map))
					if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
				root.transform.localPosition = place ? position : srcGo.transform.position;
				root.transform.localRotation = place ? rotation : srcGo.transform.rotation;
			}
			finally { EngineHost.suspend--; }
			EngineHost.FlushPending();
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(src.name);
			map[src] = go;
			map[src.transform] = go.transform;
			go.tag = src.tag;
			go.layer = src.layer;
			go.isStatic = src.isStatic;
			go.SetActive(src.activeSelf);
			Transform t = go.transform, s = src.transform;
			if (parent != null) t.SetParent(parent, false);
			t.localPosition = s.localPosition;
			t.localRotation = s.localRotation;
			t.localScale = s.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				if (c is Behaviour b) ((Behaviour)copy).isEnabled = b.isEnabled;
				map[c] = copy;
				go.Attach(copy);
			}
			for (int i = 0; i < s.childCount; i++) CopyTree(s.GetChild(i).gameObject, t, map);
			return go;
		}

		static readonly Type[] engineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };

		// Scripts copy their serialized fields; the engine's own components copy every field.
		static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			bool builtin = src is Component && !(src is MonoBehaviour) && src.GetType().Assembly == typeof(Object).Assembly;
			for (Type t = src.GetType(); t != null && Array.IndexOf(engineBases, t) < 0 && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (!builtin && !f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
					if (CopyValue(f.FieldType, f.GetValue(src), map, 0, out object v)) f.SetValue(dst, v);
				}
			}
		}

		static bool CopyValue(Type type, object value, Dictionary<object, object> map, int depth, out object result)
		{
			result = value;
			if (typeof(Delegate).IsAssignableFrom(type) || depth > 10) return false;
			if (typeof(Object).IsAssignableFrom(type))
			{
				if (value != null && map.TryGetValue(value, out object mapped)) result = mapped;
				return true;
			}
			if (type.IsValueType || type == typeof(string)) return true;
			bool isList = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
			Type elem = type.IsArray && type.GetArrayRank() == 1 ? type.GetElementType() : isList ? type.GetGenericArguments()[0] : null;
			if (elem != null)
			{
				if (!CopyValue(elem, null, map, depth + 1, out _)) return false;
				// A null list or array field stays null in the copy here. Unity's serializer never
				// keeps such a field null and gives the copy an empty one.
				if (value == null) return true;
				var items = (IList)value;
				IList copy = type.IsArray ? Array.CreateInstance(elem, items.Count) : (IList)Activator.CreateInstance(type);
				for (int i = 0; i < items.Count; i++)
				{
					CopyValue(elem, items[i], map, depth + 1, out object item);
					if (type.IsArray) copy[i] = item; else copy.Add(item);
				}
				result = copy;
				return true;
			}
			if (!type.IsClass || type.IsAbstract || type.IsGenericType || !type.IsDefined(typeof(SerializableAttribute), false)) return false;
			// A null field of a Serializable class also stays null here, whereas Unity's
			// serializer fills it with a new default instance.
			if (value == null) return true;
			object plain = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type);
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))) continue;
					if (CopyValue(f.FieldType, f.GetValue(value), map, depth + 1, out object v)) f.SetValue(plain, v);
				}
			result = plain;
			return true;
		}

		// ---- Destroy ----
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			EngineHost.destroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.timeD + Math.Max(0f, t)));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (IsNull(go)) return;
			if (go.transform.parent != null) Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
			go.dontDestroy = true;
		}

		// ---- Find: active objects only, as in Unity ----
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in EngineHost.objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}
	}
}

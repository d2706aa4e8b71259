// Stands in for part of the Unity engine: Resources (text files, registered prefabs, blank placeholder assets), TextAsset, PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly string[] textExtensions = { ".txt", ".csv", ".json", ".bytes", ".xml" };
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		// A prefab from its registered builder, a TextAsset from a file, any other asset type a blank placeholder.
		public static Object Load(string path, Type type)
		{
			if (type.IsAssignableFrom(typeof(GameObject)) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject prefab = EngineHost.LoadPrefab(path);
				if (prefab != null) return type.IsInstanceOfType(prefab) ? prefab : prefab.GetComponent(type);
			}
			if (type.IsAssignableFrom(typeof(TextAsset)))
			{
				TextAsset text = LoadText(path);
				if (text != null) return text;
			}
			if (type == typeof(Object) || type == typeof(GameObject) || type == typeof(TextAsset) || typeof(Component).IsAssignableFrom(type)) return null;
			string key = type.FullName + ":" + path;
			if (!cache.TryGetValue(key, out Object asset))
			{
				asset = (Object)Activator.CreateInstance(type, true);
				asset.name = Path.GetFileName(path);
				cache[key] = asset;
			}
			return asset;
		}

		static TextAsset LoadText(string path)
		{
			string key = "text:" + path;
			if (cache.TryGetValue(key, out Object hit)) return (TextAsset)hit;
			foreach (string ext in textExtensions)
			{
				string file = Path.Combine(Folder, path + ext);
				if (!File.Exists(file)) continue;
				var text = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
				cache[key] = text;
				return text;
			}
			return null;
		}

		/// <summary>
		/// Empty here: Unity frees the asset's memory, but this stub keeps it in the cache.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload) { }
		internal static void ResetCache() { cache.Clear(); }
	}

	public class TextAsset : Object
	{
		readonly byte[] data;
		internal TextAsset(byte[] data) { this.data = data; }
		public string text { get { return new StreamReader(new MemoryStream(data), Encoding.UTF8, true).ReadToEnd(); } }
		public override string ToString() { return text; }
	}

	// A real key-value store kept in a file under Application.persistentDataPath.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> store;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
		static Dictionary<string, object> Store { get { if (store == null) Load(); return store; } }

		internal static void Load()
		{
			store = new Dictionary<string, object>();
			if (!File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Uri.UnescapeDataString(p[1]), value = Uri.UnescapeDataString(p[2]);
				if (p[0] == "i") store[key] = int.Parse(value, CultureInfo.InvariantCulture);
				else store[key] = value;
			}
		}

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			var sb = new StringBuilder();
			foreach (var kv in Store)
			{
				string kind = kv.Value is int ? "i" : "s";
				string value = Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(kind).Append('\t').Append(Uri.EscapeDataString(kv.Key)).Append('\t').Append(Uri.EscapeDataString(value)).Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString());
		}

		public static void SetInt(string key, int value) { Store[key] = value; }
		public static void SetString(string key, string value) { Store[key] = value ?? ""; }
		public static int GetInt(string key, int defaultValue = 0) { return Store.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Store.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return Store.ContainsKey(key); }
	}
}

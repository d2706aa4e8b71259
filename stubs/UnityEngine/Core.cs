// Stands in for part of the Unity engine: Time (simulated, deterministic), Application (scene loads, platform), AsyncOperation, Debug.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal static double timeD, fixedD, realD;
		static double frameUnscaled;
		static bool inFixed;

		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; private set; }
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : (float)(frameUnscaled * timeScale); } }
		public static float unscaledDeltaTime { get { return (float)frameUnscaled; } }

		// A frame lasts 1 / Application.targetFrameRate (30 while unset), scaled by timeScale.
		internal static void BeginFrame()
		{
			int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 30;
			frameUnscaled = 1.0 / fps;
			frameCount++;
			timeD += frameUnscaled * timeScale;
			realD += frameUnscaled;
		}
		internal static void BeginFixed() { fixedD += fixedDeltaTime; inFixed = true; }
		internal static void EndFixed() { inFixed = false; }
		internal static void ResetClock()
		{
			timeD = fixedD = realD = frameUnscaled = 0;
			inFixed = false;
			frameCount = 0;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
		}
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
	public enum SystemLanguage { Chinese = 6, English = 10, French = 14, German = 15, Japanese = 22, Korean = 23, Unknown = 42 }

	public static class Application
	{
		public static int targetFrameRate { get; set; } = -1;
		/// <summary>
		/// Always reports LinuxPlayer, English and a local network here, unlike Unity, which
		/// reports those of the device the player runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static string persistentDataPath
		{
			get
			{
				string env = Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH");
				return string.IsNullOrEmpty(env) ? Path.Combine(AppContext.BaseDirectory, "persistent") : env;
			}
		}

		// Loads happen at the end of the frame; a non-additive one destroys all but DontDestroyOnLoad objects.
		public static void LoadLevel(string name) { Queue(name, false, true); }
		public static AsyncOperation LoadLevelAsync(string name) { return Queue(name, false, false); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Queue(name, true, false); }

		static AsyncOperation Queue(string name, bool additive, bool sync)
		{
			if (!EngineHost.HasScene(name))
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			var op = new AsyncOperation { sceneName = name, additive = additive, sync = sync };
			EngineHost.loads.Add(op);
			return op;
		}

		/// <summary>
		/// Only logs here and the frames go on, unlike Unity, where Quit shuts the running player
		/// down.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); }

		internal static void ResetState()
		{
			targetFrameRate = -1;
		}
	}

	public class AsyncOperation
	{
		internal string sceneName;
		internal bool additive, sync;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}

	public static class Debug
	{
		/// <summary>
		/// Always false here, and Break below does nothing, unlike Unity, where editor and
		/// development builds report true and Break pauses the editor.
		/// </summary>
		public static bool isDebugBuild { get { return false; } }
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
		public static void Break() { }
	}
}

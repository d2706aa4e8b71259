// Stands in for part of the Unity engine: the device (SystemInfo, Handheld), Android bridge (logs calls), Social / Game Center (not signed in).
using System;
using System.Runtime.InteropServices;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public enum DeviceType { Unknown = 0, Handheld = 1, Console = 2, Desktop = 3 }
	public enum NPOTSupport { None = 0, Restricted = 1, Full = 2 }

	// Describes the desktop machine the stand-in runs on.
	public static class SystemInfo
	{
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
		public static string processorType { get { return RuntimeInformation.ProcessArchitecture.ToString(); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		/// <summary>
		/// Megabytes the .NET garbage collector reported as available at its last collection, not
		/// the installed RAM that Unity's SystemInfo.systemMemorySize gives.
		/// </summary>
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		public static string deviceModel { get { return "PC"; } }
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
		public static int graphicsMemorySize { get { return 0; } }
		public static string graphicsDeviceName { get { return "Null Device"; } }
		public static string graphicsDeviceVendor { get { return "Unity Technologies"; } }
		public static int graphicsDeviceID { get { return 0; } }
		public static int graphicsDeviceVendorID { get { return 0; } }
		public static string graphicsDeviceVersion { get { return "NULL 1.0 [1.0]"; } }
		public static int graphicsShaderLevel { get { return 0; } }
		public static int graphicsPixelFillrate { get { return -1; } }
		public static int maxTextureSize { get { return 0; } }
		public static NPOTSupport npotSupport { get { return NPOTSupport.None; } }
		public static int supportedRenderTargetCount { get { return 0; } }
		public static bool supports3DTextures { get { return false; } }
		public static bool supportsComputeShaders { get { return false; } }
		public static bool supportsInstancing { get { return false; } }
		public static bool supportsShadows { get { return false; } }
		public static bool supportsRenderTextures { get { return false; } }
		public static bool supportsImageEffects { get { return false; } }
		public static bool supportsAccelerometer { get { return false; } }
		public static bool supportsGyroscope { get { return false; } }
		public static bool supportsLocationService { get { return false; } }
		public static bool supportsVibration { get { return false; } }
	}

	public static class Handheld
	{
		public static bool use32BitDisplayBuffer { get; set; } = true;
	}

	// The Java bridge: each call is logged; a Java object result is a new stand-in object, any other result the default.
	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; Debug.Log("AndroidJavaObject new " + className + Args(args)); }
		/// <summary>
		/// Only logged; Unity's AndroidJavaObject.Call invokes the named Java method through JNI.
		/// </summary>
		public void Call(string methodName, params object[] args) { Debug.Log("AndroidJavaObject " + className + "." + methodName + Args(args)); }
		public void CallStatic(string methodName, params object[] args) { Debug.Log("AndroidJavaClass " + className + "." + methodName + Args(args)); }
		public T GetStatic<T>(string fieldName) { Debug.Log("AndroidJavaClass " + className + "." + fieldName); return Result<T>(className + "." + fieldName); }

		static T Result<T>(string origin) { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(origin) : default(T); }
		static string Args(object[] args) { return "(" + string.Join(", ", Array.ConvertAll(args ?? new object[0], a => Convert.ToString(a))) + ")"; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	// Game Center: the local user is not signed in; sign-in and reports answer false.
	public static class Social
	{
		static readonly LocalUser user = new LocalUser();
		public static ILocalUser localUser { get { return user; } }
		/// <summary>
		/// Nothing is sent to a leaderboard; the callback always gets false.
		/// </summary>
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("Social.ReportScore " + board + " " + score + ": not signed in");
			callback?.Invoke(false);
		}
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("Social.ReportProgress " + achievementID + " " + progress + ": not signed in");
			callback?.Invoke(false);
		}
		public static void ShowLeaderboardUI() { Debug.Log("Social.ShowLeaderboardUI"); }
		public static void ShowAchievementsUI() { Debug.Log("Social.ShowAchievementsUI"); }

		class LocalUser : ILocalUser
		{
			public bool authenticated { get { return false; } }
			public void Authenticate(Action<bool> callback)
			{
				Debug.Log("Social.localUser.Authenticate: not signed in");
				callback?.Invoke(false);
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

// The scripts import these namespaces but call nothing in them.
namespace UnityEngine.Assertions
{
	public static class Assert { }
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off = 0, On = 1 }
}

// Stands in for part of the Unity engine: Input (mouse, one touch and keys fed by EngineHost) and Screen (fixed 1136 x 640).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Menu = 319 }

	public struct Touch
	{
		public Vector2 position { get; internal set; }
		public Vector2 deltaPosition { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public static class Input
	{
		static readonly Queue<KeyValuePair<Vector2, bool>> mouseQueue = new Queue<KeyValuePair<Vector2, bool>>();
		static readonly HashSet<KeyCode> keyQueue = new HashSet<KeyCode>();
		static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static Vector2 mousePos, prevPos;
		static bool down, wasDown;
		static Touch[] touchList = new Touch[0];

		public static Vector3 mousePosition { get { return mousePos; } }
		/// <summary>
		/// Only button 0 is ever fed here, so any other button always reads false, unlike Unity,
		/// which also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && down; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down && !wasDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !down && wasDown; }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		internal static void QueueMouse(Vector2 pos, bool isDown) { mouseQueue.Enqueue(new KeyValuePair<Vector2, bool>(pos, isDown)); }
		internal static void QueueKey(KeyCode key) { keyQueue.Add(key); }

		// Each frame takes one queued mouse state; the touch phase comes from the change since the last frame.
		internal static void BeginFrame()
		{
			keysDown = new HashSet<KeyCode>(keyQueue);
			keyQueue.Clear();
			wasDown = down;
			prevPos = mousePos;
			if (mouseQueue.Count > 0)
			{
				var next = mouseQueue.Dequeue();
				mousePos = next.Key;
				down = next.Value;
			}
			if (!down && !wasDown) { touchList = new Touch[0]; return; }
			TouchPhase phase = !wasDown ? TouchPhase.Began : !down ? TouchPhase.Ended : mousePos != prevPos ? TouchPhase.Moved : TouchPhase.Stationary;
			touchList = new[] { new Touch { position = mousePos, deltaPosition = wasDown ? mousePos - prevPos : Vector2.zero, phase = phase } };
		}

		internal static void ResetState()
		{
			mouseQueue.Clear(); keyQueue.Clear(); keysDown.Clear();
			mousePos = prevPos = Vector2.zero;
			down = wasDown = false;
			touchList = new Touch[0];
		}
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public static class Screen
	{
		public static int width { get { return 1136; } }
		public static int height { get { return 640; } }
		public static float dpi { get { return 326f; } }
		public static Resolution currentResolution { get { return new Resolution { width = 1136, height = 640 }; } }
	}
}

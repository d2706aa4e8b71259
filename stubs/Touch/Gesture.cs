// Stand-in for the touch library's Gesture events: each frame (EngineHost.BeforeUpdate) it reads
// UnityEngine.Input and raises touch down/up, drag and pinch events from the touches, or, when there
// are no touches, mouse down/up and drag from the mouse.
using System;
using UnityEngine;

public class DragInfo
{
	public Vector2 pos;
	public Vector2 delta;
	public DragInfo(Vector2 pos, Vector2 delta) { this.pos = pos; this.delta = delta; }
}

// Two fingers and how much their distance changed this frame (pixels, positive when spreading).
public class PinchInfo
{
	public Vector2 pos1;
	public Vector2 pos2;
	public float magnitude;
	public PinchInfo(Vector2 pos1, Vector2 pos2, float magnitude) { this.pos1 = pos1; this.pos2 = pos2; this.magnitude = magnitude; }
}

public static class Gesture
{
	public static event Action<Vector2> onTouchDownE;
	public static event Action<Vector2> onTouchUpE;
	public static event Action<Vector2> onMouse1DownE;
	public static event Action<Vector2> onMouse1UpE;
	public static event Action<DragInfo> onDraggingE;
	public static event Action<PinchInfo> onPinchE;

	static Vector2 lastMouse;

	// Runs on the first subscription (the scripts subscribe in OnEnable) and polls from then on.
	static Gesture()
	{
		EngineHost.BeforeUpdate += Poll;
		EngineHost.OnReset += () => { lastMouse = Vector2.zero; };
	}

	static void Poll()
	{
		if (Input.touchCount > 0) PollTouches();
		else PollMouse();
	}

	static void PollTouches()
	{
		Touch[] touches = Input.touches;
		foreach (Touch t in touches)
		{
			if (t.phase == TouchPhase.Began) onTouchDownE?.Invoke(t.position);
			else if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) onTouchUpE?.Invoke(t.position);
		}
		if (touches.Length == 1 && touches[0].phase == TouchPhase.Moved)
			onDraggingE?.Invoke(new DragInfo(touches[0].position, touches[0].deltaPosition));
		else if (touches.Length >= 2 && (touches[0].phase == TouchPhase.Moved || touches[1].phase == TouchPhase.Moved))
		{
			Vector2 p1 = touches[0].position, p2 = touches[1].position;
			float before = Vector2.Distance(p1 - touches[0].deltaPosition, p2 - touches[1].deltaPosition);
			float change = Vector2.Distance(p1, p2) - before;
			if (change != 0f) onPinchE?.Invoke(new PinchInfo(p1, p2, change));
		}
	}

	static void PollMouse()
	{
		Vector2 pos = Input.mousePosition;
		if (Input.GetMouseButtonDown(0)) onMouse1DownE?.Invoke(pos);
		else if (Input.GetMouseButton(0) && pos != lastMouse) onDraggingE?.Invoke(new DragInfo(pos, pos - lastMouse));
		else if (Input.GetMouseButtonUp(0)) onMouse1UpE?.Invoke(pos);
		lastMouse = pos;
	}
}

// Stand-in for NGUI's tweens (UITweener, TweenPosition, TweenScale, TweenRotation, TweenAlpha): while
// enabled, a tween moves its value linearly from `from` to `to` over `duration` seconds (after
// `delay`), then disables itself and sends callWhenFinished to eventReceiver.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 1f;
	public bool ignoreTimeScale = true;
	public GameObject eventReceiver;
	public string callWhenFinished;

	float factor;          // 0 at from, 1 at to
	float direction = 1f;  // +1 forward, -1 reverse
	bool started;
	float waited;

	public float tweenFactor { get { return factor; } }

	// Writes the value at factor f (0..1).
	protected abstract void OnUpdate(float f);

	protected virtual void Update()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!started) { started = true; waited = 0f; }
		if (waited < delay) { waited += dt; return; }

		factor += duration > 0f ? direction * dt / duration : direction;
		bool done = direction > 0f ? factor >= 1f : factor <= 0f;
		factor = Mathf.Clamp01(factor);
		OnUpdate(factor);
		if (!done) return;

		enabled = false;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			eventReceiver.SendMessage(callWhenFinished, SendMessageOptions.DontRequireReceiver);
	}

	public void Play(bool forward)
	{
		direction = forward ? 1f : -1f;
		if (!enabled) { enabled = true; started = false; }
	}

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	// Back to the start of the current direction, delay included.
	public void ResetToBeginning()
	{
		started = false;
		factor = direction > 0f ? 0f : 1f;
		OnUpdate(factor);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	protected override void OnUpdate(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	protected override void OnUpdate(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

// Lerps the Euler angles, so 0 to 180 turns through half a circle.
public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;
	protected override void OnUpdate(float f) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, f)); }
}

// Fades the alpha of the widget on the same object.
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	protected override void OnUpdate(float f)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.alpha = Mathf.Lerp(from, to, f);
	}
}

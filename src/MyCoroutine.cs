using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Coroutines that stop together with the game's pause: while paused none of them advances,
/// and MyCoroutine.WaitForSeconds does not count the paused time.
/// </summary>
public class MyCoroutine : MonoBehaviour
{
	/// <summary>
	/// Waits this many seconds of unpaused game time.
	/// </summary>
	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	private static MyCoroutine runner;
	private static bool paused;

	// Each running coroutine is a stack: nested IEnumerators are pushed on top.
	private List<Stack<IEnumerator>> routines = new List<Stack<IEnumerator>>();
	private Dictionary<Stack<IEnumerator>, float> waits = new Dictionary<Stack<IEnumerator>, float>();

	public static void start(IEnumerator routine)
	{
		if (runner == null) {
			GameObject obj = new GameObject("MyCoroutine");
			DontDestroyOnLoad(obj);
			runner = obj.AddComponent<MyCoroutine>();
		}
		Stack<IEnumerator> stack = new Stack<IEnumerator>();
		stack.Push(routine);
		runner.routines.Add(stack);
	}

	/// <summary>
	/// Ends every running coroutine.
	/// </summary>
	public static void stop()
	{
		if (runner != null) {
			runner.routines.Clear();
			runner.waits.Clear();
		}
	}

	public static void pause()
	{
		paused = true;
	}

	public static void resume()
	{
		paused = false;
	}

	void Update()
	{
		if (paused) {
			return;
		}
		foreach (Stack<IEnumerator> stack in routines.ToArray()) {
			if (!routines.Contains(stack)) {
				continue;
			}
			float wait;
			if (waits.TryGetValue(stack, out wait)) {
				wait -= Time.deltaTime;
				if (wait > 0) {
					waits[stack] = wait;
					continue;
				}
				waits.Remove(stack);
			}
			step(stack);
		}
	}

	private void step(Stack<IEnumerator> stack)
	{
		while (stack.Count > 0) {
			IEnumerator top = stack.Peek();
			if (!top.MoveNext()) {
				stack.Pop();
				continue;
			}
			if (top.Current is IEnumerator) {
				stack.Push((IEnumerator)top.Current);
				continue;
			}
			if (top.Current is WaitForSeconds) {
				waits[stack] = ((WaitForSeconds)top.Current).seconds;
			}
			return;
		}
		routines.Remove(stack);
		waits.Remove(stack);
	}
}

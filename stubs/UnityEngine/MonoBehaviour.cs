// Stands in for part of the Unity engine: Behaviour, MonoBehaviour, coroutines, Invoke and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool isEnabled = true;
		internal bool awoken, live, started, destroying;

		public bool enabled
		{
			get { return isEnabled; }
			set { if (isEnabled == value) return; isEnabled = value; if (go != null) EngineHost.Refresh(this); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		// ---- coroutines ----
		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var routine = EngineHost.Call(this, methodName, value, value != null) as IEnumerator;
			if (routine == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return StartCoroutine(routine, methodName);
		}
		Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (go == null || !go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = this, method = methodName };
			co.stack.Push(routine);
			EngineHost.coroutines.Add(co);
			co.Advance();
			return co;
		}
		public void StopCoroutine(string methodName) { Stop(c => c.method == methodName); }
		public void StopAllCoroutines() { Stop(c => true); }
		void Stop(Predicate<Coroutine> match)
		{
			foreach (Coroutine c in EngineHost.coroutines.ToArray())
				if (ReferenceEquals(c.owner, this) && !c.done && match(c)) c.Finish();
		}

		// ---- Invoke ----
		public void Invoke(string methodName, float time)
		{
			EngineHost.invokes.Add(new EngineHost.InvokeEntry { owner = this, method = methodName, due = Time.timeD + time });
		}
	}

	/// <summary>
	/// Unity's WaitForSeconds derives from YieldInstruction, but in this stub it is a plain class.
	/// It holds only the delay, which Coroutine.Advance reads to set resumeAt.
	/// </summary>
	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// A running coroutine: a stack of enumerators (nested IEnumerators run inside it) and what it waits for.
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal string method;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal int waitFrame;
		internal double resumeAt;
		internal bool done;
		readonly List<Coroutine> waiters = new List<Coroutine>();

		internal void Advance()
		{
			while (!done)
			{
				IEnumerator e = stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); Finish(); return; }
				if (done) return;
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0) { Finish(); return; }
					continue;
				}
				object y = e.Current;
				if (y is IEnumerator nested) { stack.Push(nested); continue; }
				wait = y;
				waitFrame = Time.frameCount;
				if (y is WaitForSeconds w) resumeAt = Time.timeD + w.seconds;
				if (y is Coroutine other)
				{
					if (other.done) continue;
					other.waiters.Add(this);
				}
				return;
			}
		}

		internal void Finish()
		{
			done = true;
			EngineHost.coroutines.RemoveAll(c => ReferenceEquals(c, this));
			foreach (Coroutine w in waiters.ToArray()) if (!w.done && ReferenceEquals(w.wait, this)) w.Resume();
			waiters.Clear();
		}

		internal void Resume()
		{
			if (owner == null || !owner.gameObject.activeInHierarchy) { Finish(); return; }
			wait = null;
			Advance();
		}

		// Whether the wait is over, checked after Update.
		internal bool Ready()
		{
			if (Time.frameCount <= waitFrame) return false;
			if (wait is WaitForSeconds) return Time.timeD >= resumeAt - 1e-9;
			if (wait is AsyncOperation op) return op.isDone;
			if (wait is Coroutine c) return c.done;
			return true;
		}
	}
}

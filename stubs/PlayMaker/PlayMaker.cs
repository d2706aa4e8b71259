// Stand-in for PlayMaker (namespace HutongGames.PlayMaker, and PlayMakerFSM): the action base class,
// the action attributes, and an FSM's variables. The scenes' state machines are scene assets and are
// not modelled: no FSM defines variables here, and only the start's WindowFsm enters an action.
using System;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActionCategoryAttribute : Attribute
	{
		public ActionCategoryAttribute(string category) { }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string text) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RequiredFieldAttribute : Attribute { }

	// One step of a state: OnEnter when the state is entered, Finish when the action is done.
	public abstract class FsmStateAction
	{
		public virtual void Reset() { }
		public virtual void OnEnter() { }
		// No FSM runs here, so nothing waits for the action to finish.
		public void Finish() { }
	}

	public class FsmString { public string Value = ""; }
	public class FsmInt { public int Value; }
	public class FsmBool { public bool Value; }
	public class FsmFloat { public float Value; }
	public class FsmGameObject { public GameObject Value; }

	// An FSM's variables. The scenes' FSMs are not modelled and define none, so each Get* answers
	// null, as for a variable the FSM does not define.
	public class FsmVariables
	{
		public FsmString GetFsmString(string name) { return null; }
		public FsmInt GetFsmInt(string name) { return null; }
		public FsmBool GetFsmBool(string name) { return null; }
		public FsmFloat GetFsmFloat(string name) { return null; }
		public FsmGameObject GetFsmGameObject(string name) { return null; }
	}
}

// A state machine on an object; here only its variables.
public class PlayMakerFSM : MonoBehaviour
{
	readonly HutongGames.PlayMaker.FsmVariables variables = new HutongGames.PlayMaker.FsmVariables();

	public HutongGames.PlayMaker.FsmVariables FsmVariables { get { return variables; } }
}

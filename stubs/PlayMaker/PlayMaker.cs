// Stand-in for PlayMaker (namespace HutongGames.PlayMaker, and PlayMakerFSM): the action base class,
// the action attributes, and an FSM's named variables. The scenes' state machines are scene assets
// and are not modelled, so no FSM runs actions here.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActionCategoryAttribute : Attribute
	{
		public string Category { get; private set; }
		public ActionCategoryAttribute(string category) { Category = category; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class TooltipAttribute : Attribute
	{
		public string Text { get; private set; }
		public TooltipAttribute(string text) { Text = text; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RequiredFieldAttribute : Attribute { }

	// One step of a state: OnEnter when the state is entered, Finish when the action is done.
	public abstract class FsmStateAction
	{
		public bool Finished { get; private set; }

		public virtual void Reset() { }
		public virtual void OnEnter() { }
		public virtual void OnUpdate() { }
		public virtual void OnExit() { }

		public void Finish() { Finished = true; }
	}

	public abstract class NamedVariable
	{
		public string Name { get; private set; }
		protected NamedVariable(string name) { Name = name; }
	}

	public class FsmString : NamedVariable { public string Value = ""; public FsmString(string name) : base(name) { } }
	public class FsmInt : NamedVariable { public int Value; public FsmInt(string name) : base(name) { } }
	public class FsmBool : NamedVariable { public bool Value; public FsmBool(string name) : base(name) { } }
	public class FsmFloat : NamedVariable { public float Value; public FsmFloat(string name) : base(name) { } }
	public class FsmGameObject : NamedVariable { public GameObject Value; public FsmGameObject(string name) : base(name) { } }

	// An FSM's variables. Get* answers the variable of that name and type, or null when the FSM
	// does not define it; the scene's FSM defines its variables with Add.
	public class FsmVariables
	{
		readonly List<NamedVariable> variables = new List<NamedVariable>();

		public void Add(NamedVariable v) { variables.Add(v); }

		T Get<T>(string name) where T : NamedVariable
		{
			foreach (NamedVariable v in variables)
				if (v.Name == name && v is T) return (T)v;
			return null;
		}

		public FsmString GetFsmString(string name) { return Get<FsmString>(name); }
		public FsmInt GetFsmInt(string name) { return Get<FsmInt>(name); }
		public FsmBool GetFsmBool(string name) { return Get<FsmBool>(name); }
		public FsmFloat GetFsmFloat(string name) { return Get<FsmFloat>(name); }
		public FsmGameObject GetFsmGameObject(string name) { return Get<FsmGameObject>(name); }
	}
}

// A state machine on an object; here only its variables.
public class PlayMakerFSM : MonoBehaviour
{
	readonly HutongGames.PlayMaker.FsmVariables variables = new HutongGames.PlayMaker.FsmVariables();

	public HutongGames.PlayMaker.FsmVariables FsmVariables { get { return variables; } }
}

using UnityEngine;

/// <summary>
/// Lets scripts write named variables on a PlayMakerFSM that sits on the same GameObject.
/// </summary>
public class SetToFSMValue : MonoBehaviour {

	private PlayMakerFSM fsm;

	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake() {
		// Only the first PlayMakerFSM on this object is used; when none is found every setter
		// silently does nothing.
		fsm = GetComponent<PlayMakerFSM>();
	}

	/// <summary>
	///  Set FSMの文字列型変数想定（Variableのコンバートによっては整数も可能）
	/// </summary>
	/// <param name="varibleName">Varible name.</param>
	/// <param name="setVal">Set value.</param>
	public void SetFSMVariable(string varibleName,string setVal) {
		if(fsm == null) {
			return;
		}
		// The variable must exist under exactly this name and type; the lookup result is used
		// without any null check.
		fsm.FsmVariables.GetFsmString(varibleName).Value = setVal;
	}

	/// <summary>
	/// Set FSMの各整数値変数想定
	/// </summary>
	/// <param name="varibleName">Varible name.</param>
	/// <param name="setVal">Set value.</param>
	public void SetFSMVariable(string varibleName,int setVal) {
		if(fsm == null) {
			return;
		}
		fsm.FsmVariables.GetFsmInt(varibleName).Value = setVal;
	}

	/// <summary>
	/// Set FSMのbool型変数(標準はbool型がないが拡張している想定)
	/// </summary>
	/// <param name="varibleName">Varible name.</param>
	/// <param name="setVal">Set value.</param>
	public void SetFSMVariable(string varibleName,bool setVal) {
		if(fsm == null) {
			return;
		}
		fsm.FsmVariables.GetFsmBool(varibleName).Value = setVal;
	}

	/// <summary>
	/// Set FSMのfloat型変数
	/// </summary>
	/// <param name="varibleName">Varible name.</param>
	/// <param name="setVal">Set value.</param>
	public void SetFSMVariable(string varibleName,float setVal) {
		if(fsm == null) {
			return;
		}
		fsm.FsmVariables.GetFsmFloat(varibleName).Value = setVal;
	}

	/// <summary>
	/// Set FSMの各GameObject変数値
	/// </summary>
	/// <param name="varibleName">Varible name.</param>
	/// <param name="setVal">Set value.</param>
	public void SetFSMVariable(string varibleName,GameObject setVal) {
		if(fsm == null) {
			return;
		}
		fsm.FsmVariables.GetFsmGameObject(varibleName).Value = setVal;
	}
}

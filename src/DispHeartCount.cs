/*
 * Shows the heart count in a UILabel. When FSM event 2100 arrives, it counts the shown number one
 * step at a time toward the HeartManager's new value and replays the scale tween.
 */
using UnityEngine;

public class DispHeartCount : MonoBehaviour {

	private UILabel label;
	private TweenScale tweenScale;

	/// <summary>
	/// -1 means not initialized. OnGUI does nothing while either field holds it, and checkHeart
	/// re-reads the count first.
	/// </summary>
	private int preHeart = -1;
	private int nextHeart = -1;

	void OnEnable() {
		Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent += fsmEventListner;
		initialize();
	}

	void OnDisable() {
		if (Singleton<FsmEventConnection>.Instance) {
			Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent -= fsmEventListner;
		}
		preHeart = -1;
		nextHeart = -1;
	}

	// Use this for initialization
	void Awake () {
		label = GetComponent<UILabel>();
		tweenScale = GetComponent<TweenScale>();
	}

	void initialize() {
		preHeart = Singleton<HeartManager>.Instance.currentHeart();
		nextHeart = preHeart;
		label.text = preHeart.ToString();
	}

	/// <summary>
	/// Moves the shown value by one per call, e.g. from 5 down to 2 over three calls. OnGUI can run
	/// several times per frame.
	/// </summary>
	void OnGUI(){
		if (preHeart == -1 || nextHeart == -1) {
			return;
		}
		if (preHeart != nextHeart) {
			if (preHeart > nextHeart) {
				preHeart = preHeart - 1;
			} else {
				preHeart = preHeart + 1;
			}
			label.text = preHeart.ToString();
		}
	}

	void checkHeart() {
		if (preHeart == -1 || nextHeart == -1) {
			initialize();
		}
		nextHeart = Singleton<HeartManager>.Instance.currentHeart();

		tweenScale.enabled = true;
		tweenScale.ResetToBeginning();
	}

	void fsmEventListner(int eventID, int arg){
		switch (eventID) {
		// sub system heart
		case 2100:
			checkHeart();
			break;
		}
	}

}

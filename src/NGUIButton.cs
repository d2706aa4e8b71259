/*
 * Drives an NGUI button: OnPress and drag messages from UICamera set the Animator's OnPress flag
 * and play press, release or cancel sound effects through AudioManager, and a release over the
 * button sends the global FSM event stored in sendEvent. Subclasses can override each step.
 */
using UnityEngine;

public class NGUIButton : MonoBehaviour {
	protected bool pressing;
	public SE_TAG pressDownSE = SE_TAG.BUTTON_PUSHDOWN;
	public SE_TAG pressUpSE = SE_TAG.BUTTON_PUSHUP;
	public SE_TAG pressCancelSE = SE_TAG.BUTTON_CANCEL;

	protected Animator anim;

	[HideInInspector]
	public int sendEvent;

	protected virtual void clickedEvent() {
		FsmEventConnection.Instance.sendFSMGlobalEvent(sendEvent, 0);
	}
	protected virtual void cancelEvent() { }

	private Vector3 defaultScale;

	protected virtual void buttonPressed() {
		checkAnimationScale();

		anim.SetBool("OnPress", true);

		AudioManager.Instance.playSE(pressDownSE);
	}

	protected virtual void buttonPressOut() {
		checkAnimationScale();

		anim.SetBool("OnPress", false);

		AudioManager.Instance.playSE(pressCancelSE);
	}

	protected virtual void buttonClicked() {
		checkAnimationScale();

		anim.SetBool("OnPress", false);

		AudioManager.Instance.playSE(pressUpSE);
		
		clickedEvent();
	}

	protected virtual void buttonCanceled() {
		cancelEvent();
	}

	protected virtual void Awake() {
		defaultScale = transform.localScale;

		anim = GetComponent<Animator>();
	}

	private float crrentTimeScale = 1;

	protected virtual void Update() {
		if (crrentTimeScale != Time.timeScale) {
			checkAnimationScale();
		}
	}

	/// <summary>
	/// Sets animator speed to 1 / timeScale so the animation keeps real-time pace, e.g. timeScale
	/// 0.5 gives speed 2; a zero scale is skipped, leaving the last speed.
	/// </summary>
	protected void checkAnimationScale() {
		var scale = Time.timeScale;

		if (scale != crrentTimeScale && scale > 0) {
			var animator = GetComponent<Animator>();

			animator.speed = 1 / scale;

			crrentTimeScale = scale;
		}
	}

	private void OnEnable() {
		checkAnimationScale();
	}

	private void OnDisable() {
		// Restores the scale captured in Awake.
		transform.localScale = defaultScale;
	}

	private void OnDragOver() {
		// Reacts only when the current touch started on this button; pressing keeps repeated
		// drag-overs from replaying the press.
		if (!pressing && UICamera.currentTouch.pressed == gameObject) {		
			buttonPressed(); //drag表現はタッチ時と同じで

			pressing = true;
		}
	}
	
	private void OnDragOut() {
		if (pressing && UICamera.currentTouch.pressed == gameObject) {
			buttonPressOut(); //dragでのリリースは特殊表現丸っこく

			pressing = false;
		}
	}
	
	private void OnPress(bool isDown) {
		if (UICamera.currentTouch.pressed != gameObject) {
			return;
		}

		if (isDown) { //down
			buttonPressed();

			pressing = true;
		} else if (UICamera.hoveredObject == gameObject) { //up
			buttonClicked();
		} else { //drag
			buttonCanceled();
		}
	}

}

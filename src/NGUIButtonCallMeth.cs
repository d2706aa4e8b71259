/*
 * Handles presses, drags, animation and sound effects like an NGUI button, but a click runs every
 * EventDelegate in clickEvents in list order. Animator speed follows the inverse of
 * Time.timeScale, checked each Update and on enable, and the scale captured in Awake is restored
 * on disable.
 */
using UnityEngine;
using System.Collections.Generic;

public class NGUIButtonCallMeth : MonoBehaviour {
	protected bool pressing;
	public SE_TAG pressDownSE = SE_TAG.BUTTON_PUSHDOWN;
	public SE_TAG pressUpSE = SE_TAG.BUTTON_PUSHUP;
	public SE_TAG pressCancelSE = SE_TAG.BUTTON_CANCEL;

	[SerializeField][Heading("効果音")]
	private string _hoge;

	protected Animator anim;

	[HideInInspector]
	public int sendEvent;

	private Vector3 defaultScale;

	/// <summary>
	/// Runs on each click in list order; with an empty list a click only animates and plays its
	/// sound.
	/// </summary>
	[HideInInspector] public List<EventDelegate> clickEvents = new List<EventDelegate>();

	protected virtual void Awake() {
		defaultScale = transform.localScale;

		anim = GetComponent<Animator>();
	}

	private float crrentTimeScale = 1;
	
	protected virtual void Update() {
		// checkAnimationScale is called only when timeScale differs from the last applied value.
		if (crrentTimeScale != Time.timeScale) {
			checkAnimationScale();
		}
	}
	
	protected void checkAnimationScale() {
		var scale = Time.timeScale;
		
		// A zero time scale is skipped to avoid dividing by zero; speed then stays at its last
		// value, e.g. 2 after timeScale 0.5.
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
		transform.localScale = defaultScale;
	}
	
	private void OnDragOver() {
		// pressing stops a second drag-over from replaying the press sound and animation.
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
		// Ignores touches that began on another object.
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

	protected virtual void clickedEvent() {
		foreach (var e in clickEvents) {
			e.Execute();
		}
	}
	
	protected virtual void buttonCanceled() {
		cancelEvent();
	}

	protected virtual void cancelEvent() { }
}

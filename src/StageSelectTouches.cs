/*
 * Forwards Gesture mouse, touch and drag events to the StageSelectManager on the tagged object
 * while enabled. Presses are ignored when a ray from the GUI camera hits a 3D collider within 100
 * units. touchCound tracks up to two fingers: one finger starts a drag, a second pauses dragging
 * until one lifts, and the last lift sends onTouchUp.
 */
using UnityEngine;

public class StageSelectTouches : MonoBehaviour {

	/// <summary>
	/// stage select manager
	/// </summary>
	private StageSelectManager stageMng;

	/// <summary>
	/// guiカメラ
	/// </summary>
	private Camera GUICamera;

	/// <summary>
	/// ドラッグしてるか
	/// </summary>
	private bool onDrag = false;
	private int touchCound = 0;

	void Awake() {

		stageMng = GameObject.FindWithTag("StageSelectManager").GetComponent<StageSelectManager>();
		GUICamera = GameObject.FindGameObjectWithTag("GUICamera").GetComponent<Camera>();

	}

	void OnEnable() {
		Gesture.onMouse1DownE += onUserMouse1Down;
		Gesture.onMouse1UpE += onUserMouse1Up;
		Gesture.onTouchDownE += onUserTouchDown;
		Gesture.onTouchUpE += onUserTouchUp;
		Gesture.onDraggingE += onUserDragging;

		touchCound = 0;
	}
	void OnDisable() {
		Gesture.onMouse1DownE -= onUserMouse1Down;
		Gesture.onMouse1UpE -= onUserMouse1Up;
		Gesture.onTouchDownE -= onUserTouchDown;
		Gesture.onTouchUpE -= onUserTouchUp;
		Gesture.onDraggingE -= onUserDragging;
	}

	private bool touchOnGUI(Vector2 t) {
		float dis = 100f;
		
		Ray ray;
		
		Vector3 touchPoint = new Vector3 (t.x, t.y);
		
		//スクリーン座標をワールド座標に変換
		ray = GUICamera.ScreenPointToRay (touchPoint);
		if (Physics.Raycast(ray, dis) == true) {
			return true;
		}
		return false;
	}

	void onUserMouse1Down(Vector2 t) {

		if (touchOnGUI(t)) {
			return;
		}

		onDrag = true;
		stageMng.onTouchDown(t);
	}

	/// <summary>
	/// The release is forwarded even when the matching press landed on the GUI and was ignored.
	/// </summary>
	void onUserMouse1Up(Vector2 t) {
		onDrag = false;
		stageMng.onTouchUp(t);
	}

	void onUserTouchDown(Vector2 t) {
		if (touchOnGUI(t)) {
			return;
		}

		// A third finger is ignored, so touchCound stays between 0 and 2.
		if (touchCound == 2) {
			return;
		}
		touchCound++;

		if (touchCound == 1) {
			stageMng.onTouchDown(t);
			onDrag = true;
		} else if (touchCound == 2) {
			onDrag = false;
		}
	}

	void onUserTouchUp(Vector2 t) {

		if (touchCound == 0) {
			return;
		}
		touchCound--;

		if (touchCound == 0) {
			onDrag = false;
			stageMng.onTouchUp(t);
		} else if (touchCound == 1) {
			onDrag = true;
		}
	}

	void onUserDragging(DragInfo d) {

		if (onDrag) {
			stageMng.onDragging(d.pos, d.delta);
		}
	}

}

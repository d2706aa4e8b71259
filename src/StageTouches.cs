/*
 * Turns mouse and touch gestures into stage manager calls, skipping presses that land on GUI
 * colliders. Handlers are attached in OnEnable and removed in OnDisable. Drag state, the two pinch
 * points and the touch count are static, so every instance shares them and they persist until
 * toucheReset clears them. One touch starts a touch-down and drag, a second starts a pinch, and
 * lifting fingers steps back through the same states.
 */
using UnityEngine;

public class StageTouches : MonoBehaviour {
	// ステージ動作管理本体
	private StageManager stageMng;
	
	/// <summary>
	/// Gates onUserDragging; set while the mouse or a single finger is down, cleared during a
	/// pinch.
	/// </summary>
	private static bool onDrag = false;
    private Camera GUIcam;

	void Start(){
		stageMng = GameObject.FindWithTag("StageManager").GetComponent<StageManager>();
        GUIcam = GameObject.FindWithTag("GUICamera").GetComponent<Camera>();
	}

	void OnEnable() {
		Gesture.onMouse1DownE += onUserMouse1Down;
		Gesture.onMouse1UpE += onUserMouse1Up;
		Gesture.onTouchDownE += onUserTouchDown;
		Gesture.onTouchUpE += onUserTouchUp;
		Gesture.onPinchE 	+= onUserPinch;
		Gesture.onDraggingE += onUserDragging;
	}

	void OnDisable() {
		Gesture.onMouse1DownE -= onUserMouse1Down;
		Gesture.onMouse1UpE -= onUserMouse1Up;
		Gesture.onTouchDownE -= onUserTouchDown;
		Gesture.onTouchUpE -= onUserTouchUp;
		Gesture.onPinchE 	-= onUserPinch;
		Gesture.onDraggingE -= onUserDragging;
	}

	void Update(){
	}

	// Choice画面遷移時に呼び出す。
	public static void toucheReset(){
		onDrag = false;
		pinch1 = Vector2.zero;
		pinch2 = Vector2.zero;
		touchCound = 0;
	}

	private void onUserMouse1Down(Vector2 t){
        // A press over GUI is dropped here, so the stage manager never sees its touch-down.
        if (touchOnGUI(t)) {
            return;
        }
		onDrag = true;
		stageMng.onTouchDown(t);
	}

	private void onUserMouse1Up(Vector2 t){
		onDrag = false;
		stageMng.onTouchUp(t);
	}


	private static Vector2 pinch1;
	private static Vector2 pinch2;
	private static int touchCound = 0;


	private void onUserTouchDown(Vector2 t){
        if (touchOnGUI(t)) {
            return;
        }

        // Touches beyond the second are ignored.
        if(touchCound == 2) {
            return;
        }
		touchCound++;
		if(touchCound == 1){
			stageMng.onTouchDown(t);
			pinch1 = t;
			onDrag = true;
		}
		else if(touchCound == 2){
			pinch2 = t;
			onDrag = false;
			stageMng.onPinchStart(pinch1, pinch2);
		}
	}

	private void onUserTouchUp(Vector2 t){
		if(touchCound == 0){
			return;
		}
		touchCound--;
		// Lifting the last finger ends the touch; lifting one of two ends the pinch and resumes
		// dragging with the remaining finger.
		if(touchCound == 0){
			onDrag = false;
			stageMng.onTouchUp(t);
		}
		else if(touchCound == 1){
			onDrag = true;
			stageMng.onPinchEnd();
		}
	}

	private void onUserPinch(PinchInfo p){
		stageMng.onPinching(p.pos1, p.pos2, p.magnitude);
	}

	private void onUserDragging(DragInfo d){
		if(onDrag){
			stageMng.onDragging(d.pos, d.delta);
		}

	}

    private bool touchOnGUI(Vector2 t) {
        // The ray from the GUI camera is tested against 3D colliders up to 100 units away; any hit
        // counts as a press on GUI.
        float deep = 100;
        Ray ray = GUIcam.ScreenPointToRay(t);
        if (Physics.Raycast(ray, deep))
        {
            return true;
        }
        return false;
    }
}

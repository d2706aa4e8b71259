/*
 * Pinch zoom and one-finger drag panning of the camera, driven by StageManager touch events
 * subscribed in OnEnable. Update copies the zoom limits from CameraCorrect once it is initialized,
 * and pinches are ignored until then. Pinch start records the finger midpoint in world space and
 * the camera position. While pinching, the size changes with the pinch magnitude, and while the
 * size shrinks the camera also slides toward the midpoint.
 */
using UnityEngine;

/**
 * カメラの移動・ドラッグ操作をする
 * デフォでscene開始時に起動してます。
 */
public class CameraPinchDrag : MonoBehaviour {
	
	StageManager stageMng;

	bool pinching = false;					//	ピンチをしている中か.
	Vector3 pinchCenterPos;					//	ピンチの中央.
	Vector3 pinchCamPos;						//	ピンチ時のカメラの位置.
	float pinchDelta;						//	ピンチしいるときのdelta値保持.
	
	//	カメラの移動範囲
	float maxCamSize = -1;
	float minCamSize = -1;
	
	//	スクロールスピード
	[SerializeField]
	float pinchZoomSpeed = 2.5f;
	
	[SerializeField]
	float pinchMoveSpeed = 2.5f;
	
	[SerializeField]
	float dragMoveSpeed = 0.005f;
	
	void Start ()
	{
	}
	
	//	onDraggingEvent
	void OnEnable(){
		stageMng = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();
		stageMng.onPinchStartEvent	+= onPinchStart;
		stageMng.onPinchingEvent	+= onPinch;
		stageMng.onPinchEndEvent		+= onPinchEnd;
		stageMng.onDraggingEvent		+= onDragging;
	}
	
	void OnDisable(){
		if( stageMng != null ){
			stageMng.onPinchStartEvent	-= onPinchStart;
			stageMng.onPinchingEvent		-= onPinch;
			stageMng.onPinchEndEvent		-= onPinchEnd;
			stageMng.onDraggingEvent		-= onDragging;
		}
	}

	void Update(){
		//	内容が無い時、カメラサイズを取得する（レベルにセットされているから・・・）
		if( maxCamSize > 0 ){
			return;
		}
		
		CameraCorrect corect = GetComponent<CameraCorrect>();
		if( corect.initialized ){
			maxCamSize = corect.getMaxCameraSize();
			minCamSize = corect.getMinCameraSize();
		}
	}
	
	/**
	 * 指が二本あたった時、指の中心の座標をつくる処理
	 * 
	 * @params p1 1本目の指の位置
	 * @params p2 2本目の指の位置
	 */
	public void onPinchStart(Vector2 p1, Vector2 p2)
	{
		if (maxCamSize == -1) {
			//	シーンスタートで動かない時
			return;
		}
		//	2本指の中心点
		Vector2 pinchCenter = Vector2.Lerp(p1, p2, 0.5f);
		//	２点の中心点をカメラから見るワールド座標に変換
		pinchCenterPos = camera.ScreenToWorldPoint(pinchCenter);
		//	カメラの現在のz座標を投げ込む
		pinchCenterPos = new Vector3( pinchCenterPos.x, pinchCenterPos.y, transform.position.z );
		pinchCamPos = transform.position;
		pinchDelta = 0;
		pinching = true;
	}

	/**
	 * 二点でピンチ中
	 * @params p1 1本目の指の位置
	 * @params p2 2本目の指の位置
	 * @params magnitude 変化率
	 */
	public void onPinch(Vector2 p1, Vector2 p2, float magnitude){
		if (pinching == false) {
			return;
		}
		
		// The pinch change is taken as a share of the screen width. With a width of 1000,
		// magnitude -100 and limits 2.3 to 4.0: m = -0.1, and the size changes by 1.7 × -0.1 × 2.5
		// = -0.425.
		float m = (magnitude / Screen.width);	//	差分を画面に対する％で取得
		
		//	ズーム
		float cameraSize = camera.orthographicSize + (maxCamSize - minCamSize) * m * pinchZoomSpeed;
		camera.orthographicSize = cameraSize;
		
		//	位置移動
		if( magnitude < 0 ){
			//	縮小する場合は、ピンチの位置にカメラを移動する
			pinchDelta += m * pinchMoveSpeed;
			// Negative m builds up in pinchDelta, clamped to [-1, 0], and is used negated as the
			// lerp factor. An m of -0.1 × 2.5 moves the camera 25% of the way from its start
			// position toward the pinch center. Positive magnitudes do not move it.
			pinchDelta = Mathf.Clamp(pinchDelta, -1, 0);
			
			transform.position = Vector3.Lerp(pinchCamPos, pinchCenterPos, -pinchDelta);
		}
	}
	
	public void onPinchEnd(){
		pinching = false;
	}
	
	public void onDragging(Vector2 p, Vector2 delta){
		// The pan is scaled by the current size so the speed follows the zoom. It is subtracted so
		// the view moves with the finger. Dragging is not gated on the limits.
		Vector2 moving = delta * camera.orthographicSize * dragMoveSpeed;	//	デバイス座標
		transform.localPosition -= new Vector3(moving.x, moving.y, 0);	//	ドラッグした指に追従させたいので、てきせつに
	}
}

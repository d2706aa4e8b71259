/*
 * Zooms the camera out while the player pulls the ball, then zooms back. Handlers are subscribed
 * to StageManager drag, shoot and cancel events while enabled, and each does nothing until Update
 * has copied the maximum size from CameraCorrect. Drag start records the start size and position
 * and runs the ZoomOut coroutine. Shoot or cancel stops it and runs ZoomIn, which eases back over
 * a set time. Coroutines are started and stopped by name, so the strings must match the method
 * names.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Camera dragging zoom out.
/// ボールをドラッグしたときにズームとムービングする
/// </summary>
public class CameraDraggingZoomOut : MonoBehaviour {
    private StageManager stageManager;
	private CameraCorrect cameraCorrect;		//	カメラ可動範囲を監視し補正

	/// <summary>
	/// These values are captured at drag start, and ZoomIn returns to them.
	/// </summary>
	private float startCameraSize;				//	適用前のカメラのサイズ

	private Vector3 startCamPos;					//	ドラッグ開始時のカメラの位置

	/// <summary>
	/// A value of 0 means not known yet, and every handler returns early while it stays 0.
	/// </summary>
	private float maxCameraSize = 0;				//	カメラのズームイン最大サイズ

	[SerializeField]
    private float zoomOutSpeed = 0.07f;			//	ズームアウトするスピード
    [SerializeField]
	private float zoomOutStartPercent = 30.0f;	//	ボールの引っぱり率絡みの設定になってるズームアウト開始時点
    [SerializeField]
	private float zoomOutEndPercent = 90.0f;		//	ボールの引っぱり率絡みの設定になってるズームアウト終了時点
    [SerializeField]
	private float cancelZoomInTime = 1.0f;		//	引っぱりをキャンセルしたときのズームイン戻り時間
    [SerializeField]
	private float shootZoomInTime = 3.0f;		//	引っぱってシュートしたときのズームイン戻り時間

	BallShooter shooter;

	void Awake(){
		stageManager = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();
		cameraCorrect = GetComponent<CameraCorrect>();
	}

	void OnEnable(){
		stageManager.onPlayerDragStartEvent	+= onPlayerDragStart;
		stageManager.onPlayerDraggingEvent     += onPlayerDragging;

		stageManager.onPlayerShootEvent		+= onPlayerShoot;
		stageManager.onPlayerShootCancelEvent	+= onPlayerShootCance;
	}

	void OnDisable(){
		stageManager.onPlayerDragStartEvent	-= onPlayerDragStart;
		stageManager.onPlayerDraggingEvent     -= onPlayerDragging;
		
		stageManager.onPlayerShootEvent		-= onPlayerShoot;
		stageManager.onPlayerShootCancelEvent	-= onPlayerShootCance;
	}

	void Update(){
		//	最大値を求める
		if( maxCameraSize == 0 && cameraCorrect.initialized ){
			maxCameraSize = cameraCorrect.getMaxCameraSize();
		}
	}
	
	//	ボールをつかんだ時
	void onPlayerDragStart( GameObject ball ){
		//	適用外
		if( maxCameraSize == 0 ){
			return;
		}
		//	ズームイン停止
		startCameraSize = camera.orthographicSize;
		startCamPos = transform.position;
		shooter = ball.GetComponent<BallShooter>();
		StartCoroutine( "ZoomOut",cancelZoomInTime );
		// Any ZoomIn still running from an earlier shot or cancel is stopped so it stops changing
		// the size.
		StopCoroutine( "ZoomIn" );
	}
	
	//	引っぱっている時
	void onPlayerDragging( Vector2 pos, Vector2 delta ){
		//	適用外
		if( maxCameraSize == 0 ){
			return;
		}
	}
	
	//	シュート
	void onPlayerShoot( GameObject ball, Vector2 shoot ){
		//	適用外
		if( maxCameraSize == 0 ){
			return;
		}
		//	ズームイン開始
		StopCoroutine( "ZoomOut" );
		StartCoroutine( "ZoomIn",true );
	}
	
	//	引っぱりキャンセル
	void onPlayerShootCance( ){
		//	適用外
		if( maxCameraSize == 0 ){
			return;
		}
		//	ズームイン開始
		StopCoroutine( "ZoomOut" );
		StartCoroutine( "ZoomIn",false );
	}

	IEnumerator ZoomOut( float time ){
		float zoomDiff = maxCameraSize - startCameraSize;
		if (zoomDiff == 0 ) {
			yield break;	//	シーン開始後の一回目用
		}
		float maxLength = shooter.maxLength;
		
		while( true ){
			float dragLengthPercent = shooter.currentLength / maxLength * 100;	//	引っぱっているのが％で分かる
			// Below zoomOutStartPercent nothing changes. Above it, the pull is divided by
			// zoomOutEndPercent. With settings of 30 and 90, a 45% pull gives 0.5, so the target
			// is the start size plus half of zoomDiff.
			if( dragLengthPercent > zoomOutStartPercent ){
				//	値を0-1にクランプして「zoomOutEndPercent％」をMAXの引っぱりとする
				dragLengthPercent = Mathf.Clamp( dragLengthPercent/zoomOutEndPercent , 0 , 1 );
				//	dragLengthPercentは、0-1に正規化されているのでそこからズームの目標を計算する
				
				float targetCamSize = startCameraSize + dragLengthPercent * zoomDiff;
				
				// The size only grows here, by zoomOutSpeed per frame, until it reaches the
				// target. Pulling back less never shrinks it during the drag.
				if( targetCamSize > camera.orthographicSize ){	//	ズームアウト
					camera.orthographicSize += zoomOutSpeed;
					if( camera.orthographicSize >= targetCamSize ){
						camera.orthographicSize = targetCamSize;	//	ズームアウト終わり
					}
				}
			}
			// Waits one frame. The loop never ends by itself and only stops through StopCoroutine.
			yield return 0;
		}
	}
	
	//	カメラを元の位置にもどしてくる
	IEnumerator ZoomIn( bool isShoot ){
		float time = isShoot ? shootZoomInTime : cancelZoomInTime;

		float currentCameraSize = camera.orthographicSize;
		
		float delta = 0;
		// The difference is measured from the current size. If no zoom-out happened, the coroutine
		// ends at once.
		float zoomDiff = currentCameraSize - startCameraSize;
		if (zoomDiff == 0 ) {
			yield break;	//	シーン開始後の一回目用
		}
		
		//	移動位置の差がある時は
		Vector3 moveDiff = transform.position - startCamPos;
		
		while (true) {
			delta += Time.deltaTime;
			//	ズームインにかかる時間から％を計算
			camera.orthographicSize = startCameraSize + zoomDiff * (1-(delta / time));

			// Only on cancel does the position ease back to where the drag began. After a shot,
			// the position is left as is.
			if( isShoot == false ){
				//	ズームインしながら、カメラを移動
				transform.position = startCamPos + new Vector3(moveDiff.x * (1-(delta / time)), moveDiff.y * (1-(delta / time)), 0);
			}
			
			//	ズームインが終了したかどうか
			if (camera.orthographicSize <= startCameraSize ) {
				camera.orthographicSize = startCameraSize ;
				if( isShoot == false ){
					transform.position = startCamPos;
				}
				break;
			}
			yield return 0;
		}
	}
}

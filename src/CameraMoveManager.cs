/*
 * Coordinates the camera behaviours on the same object by enabling or disabling them in response
 * to StageManager events. Awake switches follow, pinch and shooting zoom off and correction on.
 * When the start camera move ends, pinch is enabled and started is set. Spawning, grabbing,
 * shooting or losing the ball points Camera2DFollow at it. Dragging, pinching or failing the stage
 * stops following, and a hole-in follows the Hole.
 */
using UnityEngine;


public class CameraMoveManager : MonoBehaviour
{
	Camera2DFollow 			camFollow;
	CameraCorrect 			camCorrect;
	CameraShootingZoom 		camShootingZoom;
	CameraPinchDrag			camPinchDrag;
	CameraDraggingZoomOut	camDraggingZoom;
	
	private StageManager stageManager;
	
	
	/// <summary>
	/// started stays false until onStageCameraMoveEnd runs. Before that, startTracking and
	/// endTracking do nothing.
	/// </summary>
	bool started;

	void Awake ()
	{
		//	カメラの挙動を持ってるコンポを捕まえとく
		camFollow = GetComponent<Camera2DFollow>();
		camFollow.enabled = false;
		
		camCorrect = GetComponent<CameraCorrect>();
		camCorrect.enabled = true;

		camPinchDrag = GetComponent<CameraPinchDrag>();
		camPinchDrag.enabled = false;

		camShootingZoom = GetComponent<CameraShootingZoom>();
		camShootingZoom.enabled = false;

		// Awake runs before OnEnable on the same object, so stageManager is set before the
		// subscriptions.
		stageManager = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();

	}

	void OnEnable(){
		stageManager.onStageStartEvent			+= onStartStage;
		stageManager.onStageCameraMoveEndEvent	+= onStageCameraMoveEnd;

		stageManager.onDraggingEvent         	+= onDragging;
		stageManager.onPinchStartEvent       	+= onPinchStart;

		stageManager.onPlayerSpawnEvent			+= onPlayerSpawn;
		stageManager.onPlayerDragStartEvent		+= onPlayerDragStart;
		stageManager.onPlayerShootEvent			+= onPlayerShoot;
		
		// Out of bounds and water hazard both go through the same handler, which resumes following
		// the ball.
		stageManager.onPlayerOBEvent			+= onPlayerLost;
		stageManager.onPlayerWaterHazardEvent	+= onPlayerLost;

		stageManager.onPlayerHoleInEvent		+= onPlayerHoleIn;

		stageManager.onStageClearEvent			+= onStageClear;
		stageManager.onStageFailedEvent			+= onStageFailed;
	}
	
	void OnDisable(){
		stageManager.onStageStartEvent			-= onStartStage;
		stageManager.onStageCameraMoveEndEvent	-= onStageCameraMoveEnd;

		stageManager.onDraggingEvent         	-= onDragging;
		stageManager.onPinchStartEvent       	-= onPinchStart;

		stageManager.onPlayerSpawnEvent			-= onPlayerSpawn;
		stageManager.onPlayerDragStartEvent		-= onPlayerDragStart;
		stageManager.onPlayerShootEvent			-= onPlayerShoot;
		
		stageManager.onPlayerOBEvent			-= onPlayerLost;
		stageManager.onPlayerWaterHazardEvent	-= onPlayerLost;

		stageManager.onPlayerHoleInEvent		-= onPlayerHoleIn;

		stageManager.onStageClearEvent			-= onStageClear;
		stageManager.onStageFailedEvent			-= onStageFailed;
	}
	void onStartStage(){
	}
	
	//	スタート時のカメラ移動終わったイベント通知
	void onStageCameraMoveEnd()
	{
		camCorrect.enabled = true;
		camPinchDrag.enabled = true;
		started = true;
	}
	
	//	ボールを発生させた時
	void onPlayerSpawn(GameObject player)
	{
		//	スタート演出中は何もしない
		if( started == false ){
			// A spawn during the start sequence is ignored. startTracking repeats this check as
			// well.
			return;
		}
		startTracking(player);	//	ボールを追い続ける
	}
	
	//	ボールをつかんだ時
	void onPlayerDragStart( GameObject player )
	{
		startTracking(player);	//	ボールを追い続ける
	}
	
	//	引っ張っている時
	void onDragging(Vector2 p, Vector2 delta)	//	ドラッグ中
	{
		//	カメラを移動中に引っぱっていたら
		//	カメラ移動を停止する（ボールでなく普通にカメラが動いてしまうだけだから）
		endTracking();
	}
	
	void onPinchStart(Vector2 p1, Vector2 p2){
		//	カメラを移動中にピンチインしていたら
		//	カメラ移動を停止する（ボールでなく普通にカメラが動いてしまうだけだから）
		endTracking();
	}

	//	シュートした
	void onPlayerShoot(GameObject player, Vector2 shoot)
	{
		startTracking(player);
	}
	
	/**
	 * ボールが場外で止まる、空に浮かんだり、水で流れる などで移動イベントの時発生する
	 * このままだと、ボールが行方不明の状態なので、状態を元にもどす
	 *
	 * (今はカメラのみコントロール中
	 * 
	 * @params GameObject ball 対象ボール
	 */ 
	void onPlayerLost(GameObject ball)
	{
		startTracking(ball);	//	ボールを追い続ける
	}
	
	/**
	 * プレイヤーがホールにイン
	 * 
	 * @params GameObject ball 対象ボール
	 */ 
	void onPlayerHoleIn(GameObject ball){
		// holeTracking does not check started, unlike the other tracking calls.
		holeTracking();
	}

	//	ステージクリアした時
	void onStageClear(){
	}
	
	//	ステージに失敗した
	void onStageFailed(){
		// Stops following and leaves the camera where it is.
		endTracking();	//	カメラをもどす
	}

	//	ボールを追い続ける
	void startTracking(GameObject ball)
	{
		if( started == false ){
			return;
		}
		
		// Calling this again with another ball only switches the target.
		camFollow.enabled = true;
		camFollow.target = ball.transform;
	}
	
	//	カメラ移動をやめる
	void endTracking()
	{
		if( started == false ){
			return;
		}
		
		camFollow.enabled = false;
		camFollow.target = null;
	}
	
	//	ホールを追い続ける（特殊追跡）
	void holeTracking(){
		// Follows the object returned for the Hole tag.
		GameObject obj = GameObject.FindGameObjectWithTag("Hole");
		
		camFollow.enabled = true;
		camFollow.target = obj.transform;
	}
}

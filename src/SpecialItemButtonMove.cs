/*
 * Shows or hides the special-item button in response to StageManager events. It plays the button's
 * TweenPosition forward or in reverse and turns the button's BoxCollider on or off. The button is
 * shown after the camera move, on respawn and on shot cancel. It is hidden on a shot, on stage
 * clear and when all balls are lost. Spawns before the first camera-move end are ignored, so the
 * button stays where it was placed.
 */
using UnityEngine;

public class SpecialItemButtonMove : MonoBehaviour
{
	private StageManager stageManager = null;
	
	private TweenPosition tween;

	/// <summary>
	/// Cleared by the first camera-move end; until then, spawn events do not show the button.
	/// </summary>
	private bool firstCameraMove = true;//初期動作はTweenしない。→ ReverseしたりStopしたりしないといけないから

	private void Awake()
	{
		stageManager = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();

		tween = GetComponent<TweenPosition>();
	}

	/// <summary>
	/// The disabled tween keeps the object at its placed position until buttonShow first runs.
	/// </summary>
	private void Start()
	{
		// 初期位置にしたいので...
		tween.enabled = false;
	}
	
	/// <summary>
	/// Each subscription is removed in OnDisable; the two lists must stay in step.
	/// </summary>
	private void OnEnable()
	{
		// カメラ移動したらボタンを表示する
		stageManager.onStageCameraMoveEndEvent += onCameraMoveEnd;
		
		// プレイヤーが出現したらボタンを表示する
		stageManager.onPlayerSpawnEvent += onPlayerSpawn;
		
		stageManager.onPlayerDragStartEvent += onPlayerDragStart;
		
		// プレイヤーを撃ったら入力不可に
		stageManager.onPlayerShootEvent += onPlayerShoot;
		stageManager.onPlayerShootCancelEvent += onPlayerShootCancel;
		stageManager.onTouchDownEvent += onTouchDown;
		stageManager.onStageClearEvent += onStageClear;
		stageManager.onLostAllBallEvent += onLostAllBall;
	}
	
	private void OnDisable()
	{
		stageManager.onStageCameraMoveEndEvent -= onCameraMoveEnd;
		
		stageManager.onPlayerSpawnEvent -= onPlayerSpawn;
		
		stageManager.onPlayerDragStartEvent -= onPlayerDragStart;
		
		stageManager.onPlayerShootEvent -= onPlayerShoot;
		stageManager.onPlayerShootCancelEvent -= onPlayerShootCancel;
		stageManager.onTouchDownEvent -= onTouchDown;
		stageManager.onStageClearEvent -= onStageClear;
		stageManager.onLostAllBallEvent -= onLostAllBall;
	}

	/// <summary>
	/// ボタン表示を有効無効を変えます
	/// </summary>
	/// <param name="show">初期位置への移動はfalse</param>
	private void buttonShow(bool show)
	{
		tween.enabled = true;
		BoxCollider col = GetComponent<BoxCollider>();

		// The collider switches at once, so the button cannot be pressed while it slides away.
		col.enabled = show;

		if (show)
		{
			tween.PlayForward();
		}
		else
		{
			tween.PlayReverse();
		}
	}

	private void onCameraMoveEnd()
	{
		firstCameraMove = false;
		buttonShow(true);
	}

	private void onPlayerSpawn(GameObject ball)
	{
		
		// A spawn before the first camera-move end does nothing.
		if (firstCameraMove) { return; }
		buttonShow(true);
	}

	private void onPlayerDragStart(GameObject ball)
	{

	}

	private void onPlayerShoot(GameObject ball, Vector2 shoot)
	{
		buttonShow(false);
	}

	private void onPlayerShootCancel()
	{
		buttonShow(true);
	}

	private void onTouchDown(Vector2 pos)
	{

	}

	private void onStageClear()
	{
		buttonShow(false);
	}
	
	private void onLostAllBall()
	{
		buttonShow(false);
	}
}

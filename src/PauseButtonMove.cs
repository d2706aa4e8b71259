using UnityEngine;

/// <summary>
/// Shows the pause button after the opening camera sweep and on each spawn, and hides it on clear
/// or when all balls are lost.
/// </summary>
public class PauseButtonMove : MonoBehaviour {


	//  StageManager
	private StageManager stageManager ;
	//  自分のコンポーネント
	private TweenPosition tween ;
	
	//  最初のカメラムーブか否かを判定
	private bool firstCameraMove = true ;


	void Awake()
	{

		//  自分のコンポーネントを取得
		stageManager	= GameObject.FindGameObjectWithTag( "StageManager" ).GetComponent<StageManager>() ;
		tween			= GetComponent<TweenPosition>();
	}

	// Use this for initialization
	void Start () {
		// The tween is held still until an event asks it to move.
		tween.enabled = false ;
	}

	void OnEnable()
	{
		//	イベント登録
		this.stageManager.onStageCameraMoveEndEvent += onCameraMoveEnd ;
		this.stageManager.onPlayerSpawnEvent += onPlayerSpawn ;
		this.stageManager.onStageClearEvent += onStageClear ;
		//	ロストオール
		this.stageManager.onLostAllBallEvent += onLostAllBall ;
	}

	void OnDisable()
	{
		//	イベント解除
		this.stageManager.onStageCameraMoveEndEvent -= onCameraMoveEnd ;
		this.stageManager.onPlayerSpawnEvent -= onPlayerSpawn ;
		this.stageManager.onStageClearEvent -= onStageClear ;
		this.stageManager.onLostAllBallEvent -= onLostAllBall ;
	}
	
	

	//	表示/非表示
	private void buttonShow( bool show )
	{
		//  移動開始
		tween.enabled = true ;

		BoxCollider col = GetComponent<BoxCollider>() ;
		// The collider follows visibility, so the hidden button cannot be tapped.
		col.enabled = show ;

		// For this button, forward is the shown position, the opposite of the mission icons.
		if( show ){

			//  表示
			tween.PlayForward() ;

		}
		else{

			//  非表示
			tween.PlayReverse() ;

		}
	}

	/// <summary>
	/// On Camera Move is end Event.
	/// </summary>
	private void onCameraMoveEnd()
	{

		//	初回を通過
		firstCameraMove = false ;

		//	表示
		buttonShow( true ) ;

	}

	/// <summary>
	/// On Player Spawn Event
	/// </summary>
	private void onPlayerSpawn( GameObject ball )
	{
		//	初回のカメラ移動中は表示しない
		if( firstCameraMove ){ return ; }

		//	表示
		buttonShow( true ) ;

	}

	/// <summary>
	/// ステージをクリアしたら
	/// </summary>
	private void onStageClear()
	{

		//  非表示
		buttonShow( false ) ;

	}

	/// <summary>
	/// 球がすべて消えたら
	/// </summary>
	private void onLostAllBall()
	{

		//  非表示
		buttonShow( false ) ;

	}

}

/*
 * Slides the mission icons in and out with a position tween in response to stage events and the
 * special item button. A shot or the clear bonus plays the tween in reverse to show the icons. The
 * button toggles a flag and hides the icons while the flag is on, and a ball spawn also hides them
 * when the flag is on. Handlers are added in OnEnable and removed in OnDisable.
 */
using UnityEngine;

public class MissionIconMove : MonoBehaviour {
	private TweenPosition tween ;				//  自分のコンポーネント
	
	//  StageManager
	private StageManager stageManager ;

	/// <summary>
	/// True while the special item button has been toggled on; only onSpecialButtonTouch flips it.
	/// </summary>
	private bool itemButtonDisp = false ;		//	ボタン位置


	/// <summary>
	/// Awake fetches the manager before OnEnable subscribes to its events, which needs it already
	/// set.
	/// </summary>
	void Awake()
	{

		//  自分のコンポーネントを取得
		tween	= this.GetComponent<TweenPosition>();

		//	Manager取得
		this.stageManager = GameObject.FindGameObjectWithTag( "StageManager" ).GetComponent<StageManager>() ;
	}

	// Use this for initialization
	void Start () {
		
		//  最初は停止
		tween.enabled = false ;
	}

	void Update()
	{
		if( tween == null ){ Debug.Log( "Null" ); }
	}
	
	void OnEnable()
	{
		//	イベント登録
		this.stageManager.onPlayerSpawnEvent += onPlayerSpawn ;
		this.stageManager.onPlayerShootEvent += onPlayerShoot ;
		this.stageManager.onStageClearBonusEvent += onBonusEvent ;

		//	フルーツボタンが押されたイベント処理
		Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent += fsmEventListner ;
	}

	void OnDisable()
	{
		//	イベント解除
		this.stageManager.onPlayerSpawnEvent -= onPlayerSpawn ;
		this.stageManager.onPlayerShootEvent -= onPlayerShoot ;
		this.stageManager.onStageClearBonusEvent -= onBonusEvent ;

		//	フルーツボタンが押されたイベント処理
		if( Singleton<FsmEventConnection>.Instance != null ){
			Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent -= fsmEventListner ;
		}
	}
	
	//	表示/非表示
	private void showIcon( bool show )
	{
		//  移動開始
		tween.enabled = true ;

		if( show )
		{

			// Reverse shows and forward hides, so the tween's from position is the shown position.
			tween.PlayReverse() ;

		}
		else
		{
			tween.PlayForward() ;

		}
	}

	//  球が出現したら
	private void onPlayerSpawn( GameObject ball )
	{
		//	フルーツボタンが押されていたら外す
		if( itemButtonDisp ){ showIcon( false ); }
	}
	
	//  球を打ったら
	private void onPlayerShoot( GameObject ball, Vector2 shoot )
	{
		//  表示
		showIcon( true );
	}
	
	//  クリアボーナス時
	private void onBonusEvent( )
	{
		//  表示
		showIcon( true );
	}
	
	
	//  フルーツボタンを押して、一時的に処理させる / FMSから帰ってくるメッセージ更新
	private void fsmEventListner(int eventID,int arg)
	{
		switch (eventID) {
			// Any other event ID is ignored.
			case (int)GLOBAL_EVENT.SPECIAL_ITEM_BUTTON:		//	FSM以外でフルーツボタンを押した時
				onSpecialButtonTouch( );
				break;
		}
	}

	//  フルーツボタンが押された
	private void onSpecialButtonTouch()
	{
		//  フルーツボタンの表示のON/OFFを切り替える
		itemButtonDisp = !itemButtonDisp;

		if( itemButtonDisp ){
			showIcon( false ) ;
		}
		else{
			showIcon( true ) ;
		}
	}
}

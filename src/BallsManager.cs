/*
 * Keeps the player's stock of ball types and the single ball in play. Every addition and removal
 * is mirrored in the SelectBallController display. Each turn, nextShoot spawns the middle type of
 * the list at the last recorded resting place. That place starts at the object tagged Tea and is
 * replaced whenever StageManager reports the ball stopped. The same report sets groundType, which
 * BallShooter reads to shorten the pull on sand. A selection change rebuilds the current ball as
 * another type at the same spot.
 */
using UnityEngine;
using System.Collections.Generic;

public class BallsManager : MonoBehaviour
{
	public　 enum GroundType{
		NONE	= -1,
		TEA 	= 0,
		GROUND 	= 1,
		GREEN	= 2,
		SAND  	= 3,
		WATER	= 4,
		HOLE	= 5,
		ICE		= 6,
		BLOCK	= 7,
		ENEMY 	= 8
	}


	StageManager			stageMng;
	SelectBallController	selectBallCtrl;

	/// <summary>
	/// One entry per ball held; a type may appear several times, and each entry counts toward
	/// BALL_MAX.
	/// </summary>
	List<BALL_TYPE> 	ballsList = new List<BALL_TYPE>();

	//現在のボール
	Ball 			nowBall;
	
	//現在のボールがいる地形
	public GroundType	groundType = GroundType.NONE;

	//生成用プレハブ
	public 			GameObject normalPrefab;
	public 			GameObject backspinPrefab;
	public			GameObject waterPrefab;
	public			GameObject precipitatePrefab;
	public			GameObject heavyPrefab;
	public 			GameObject bomberPrefab;


	/// <summary>
	/// Null until the first turn, which makes nextShoot fall back to the tee position.
	/// </summary>
	BallStoppedData lastStopData;

	void Awake()
	{
		stageMng = GetComponent<StageManager>();
		selectBallCtrl = transform.FindChild("GUI/Items/BallSelectGroup/BallSelect").GetComponent<SelectBallController>();
	}

	void OnEnable()
	{
		stageMng.onStageStartEvent += onStartStage;
		stageMng.onChangePlayerSelectEvent += onChangePlayerSelect;
		stageMng.onPlayerStoppedEvent += onPlayerStopped;
	}
	
	void OnDisable()
	{
		stageMng.onStageStartEvent -= onStartStage;
		stageMng.onChangePlayerSelectEvent -= onChangePlayerSelect;
		stageMng.onPlayerStoppedEvent -= onPlayerStopped;
	}

	void findStartPoint()
	{
		GameObject tea = GameObject.FindGameObjectWithTag("Tea");
		Vector2 pos = tea.transform.position;
		// The tee's up direction is its z rotation plus 90 degrees, so an unrotated tee gives a
		// normal of (0, 1).
		float angle = tea.transform.localRotation.eulerAngles.z + 90.0f;
		Vector2 normal = new Vector2( Mathf.Cos( angle * Mathf.Deg2Rad ), Mathf.Sin( angle * Mathf.Deg2Rad ));
		lastStopData = new BallStoppedData( pos, normal, "Tea" );
	}

	/// <summary>
	/// ボールを追加する
	/// ボールの上限を決める
	/// </summary>
	/// <param name="type">Type.</param>
	public void addPlayer( BALL_TYPE type )
	{
		//NONEだったら引数エラー
		if( type == BALL_TYPE.NONE )
		{
			return;
		}
		//ボール最大数を超えていたらBALL_MAXエラー
		if( ballsList.Count == Constants.Setting.BALL_MAX )
		{
			Debug.Log("addPlayer Error: players max is "+ Constants.Setting.BALL_MAX);
			return;
		}
		ballsList.Add( type );

		selectBallCtrl.addBall(type);
	}

	/// <summary>
	///  ボールの数取得
	/// </summary>
	/// <returns>ボールの数.</returns>
	public int ballCount()
	{
		return ballsList.Count;
	}

	/// <summary>
	/// ボールを消す
	/// </summary>
	/// <returns><c>true</c>, if at one was removed, <c>false</c> otherwise.</returns>
	public bool removeAtOne()
	{
		if(ballsList.Count == 0)
		{
			return false;
		}
		//ballList最初のボール取得
		BALL_TYPE type = ballsList[0];

		//リストから削除
		ballsList.RemoveAt(0);
		//表示から削除
		selectBallCtrl.removeBall(type);
		return true;
	}


	GameObject getPlayerPrefab( BALL_TYPE type )
	{
		switch( type ){
		case BALL_TYPE.NORMAL_BALL:
			return normalPrefab;
		case BALL_TYPE.BACKSPIN_BALL:
			return backspinPrefab;
		case BALL_TYPE.WATER_BALL:
			return waterPrefab;
		case BALL_TYPE.PRECIPITATE_BALL:
			return precipitatePrefab;
		case BALL_TYPE.HEAVY_BALL:
			return heavyPrefab;
		case BALL_TYPE.BOMBER_BALL:
			return bomberPrefab;
		}

		//BALL_TYPE.NONE
		//BALL_TYPE.RANDOM
		Debug.LogError("cannot get player prefab :"+type.ToString());
		return null;
	}

	//現在のボールを生成
	private void createNewBall( BALL_TYPE type )
	{
		GameObject prefab = getPlayerPrefab( type );
		
		GameObject obj = Instantiate( prefab ) as GameObject;
		obj.transform.parent = gameObject.transform;	//親をStageManagerにする

		//コンポーネント取得
		nowBall = obj.GetComponent<Ball>();
		// Half the collider radius serves as the lift off the surface.
		float radius = nowBall.GetComponent<CircleCollider2D>().radius * 0.5f;

		Vector3 ang = new Vector3( 0, 0, MathMy.AngleVecToVecDeg( Vector2.zero, lastStopData.normal ) - 90 );
		// The ball is placed at the stop point, pushed along the surface normal by that lift. It
		// is rotated to the angle MathMy.AngleVecToVecDeg gives for the normal, minus 90 degrees.
		nowBall.initialize( lastStopData.point + new Vector2(lastStopData.normal.x * radius, lastStopData.normal.y * radius), ang );
	}

	/// <summary>
	/// ボールロスト
	/// </summary>
	public void currentBallLost()
	{
		if( nowBall == null )
		{
			return;
		}
		nowBall.ballLost();

		nowBall.gameObject.SetActive(false);
		// List.Remove drops only the first entry of that type, so a lost ball costs one entry even
		// when duplicates are held.
		ballsList.Remove(nowBall.type);
		selectBallCtrl.removeBall(nowBall.type);
		Destroy( nowBall.gameObject );
	}

	/// <summary>
	///  次のボールを準備する
	/// </summary>
	/// <returns><c>true</c>, if next shoot was prepared, <c>false</c> otherwise.</returns>
	public bool nextShoot()
	{
		//ボールの数が0なら、falseを返す
		if(ballsList.Count == 0) {
			return false;
		}
		if( lastStopData == null )
		{
			findStartPoint();
			groundType = GroundType.TEA;
		}
		//ボールを生成指定
		BALL_TYPE type = ballsList[(int)(ballsList.Count * 0.5f)];
		//ボールを生成する
		createNewBall( type );
		//選択状態を変えるイベントを発生する
		selectBallCtrl.setCenterItem(nowBall.type);
		//ボール生成のイベント発生
		stageMng.onPlayerSpawn(nowBall.gameObject);

		return true;
	}

	/// <summary>
	///  選択状態をみて現在のボールを作り変える
	/// </summary>
	/// <param name="type">Type.</param>
	private void changeCurrentBall( BALL_TYPE type )
	{
		if( nowBall == null )
		{
			return;
		}
		// Only a type still held may replace the ball. The new one spawns from lastStopData, so it
		// takes the same resting spot.
		if( ballsList.Contains(type) == false )
		{
			Debug.LogError("ChangeCurrentBall Error: next ball type Could not Find in List "+type.ToString());
			return;
		}

		Destroy( nowBall.gameObject );
		createNewBall( type );
	}

	public Ball getBall()
	{
		return nowBall;
	}

	//ステージ開始時に最初のボールを準備
	void onStartStage()
	{
		Debug.Log("Start Balls Count = "+ballsList.Count);
		if( ballsList.Count == 0 )
		{
			Debug.LogError("Start Stage BallsList is empty");
			return;
		}
		nextShoot();
		selectBallCtrl.setCenterItem(nowBall.type);
	}


	/// <summary>
	/// ボールの選択状態の変化のイベント呼び出し
	/// </summary>
	/// <param name="type">Type.</param>
	void onChangePlayerSelect( BALL_TYPE type )
	{
		changeCurrentBall( type );
	}

	/// <summary>
	/// ボールが止まったイベント呼び出し
	/// </summary>
	/// <param name="ball">Ball.</param>
	/// <param name="groundTag">Ground tag.</param>
	/// <param name="pos">Position.</param>
	/// <param name="normal">Normal.</param>
	void onPlayerStopped( GameObject ball, string groundTag, Vector2 pos, Vector2 normal )
	{
		// The stop point becomes the next turn's spawn point.
		lastStopData = new BallStoppedData( pos, normal, groundTag );

		switch (groundTag) {
		case "Ground":
			groundType = GroundType.GROUND;
			break;
		case "Green":
			groundType = GroundType.GREEN;
			break;
		case "Ice":
			groundType = GroundType.ICE;
			break;
		case "Sand":
			groundType = GroundType.SAND;
			break;
		case "Water":
			groundType = GroundType.WATER;
			break;
		default:
			// Any other tag, including Tea, counts as ordinary ground.
			groundType = GroundType.GROUND;
			break;
		}
	}

}

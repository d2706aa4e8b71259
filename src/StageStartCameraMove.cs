/*
 * Moves the main camera along the level's path at stage start, and reports the start and end of
 * that move to the StageManager on the same object. moveStart sets the path nodes to the camera's
 * depth, ends the path on the object tagged Tea, and starts a linear path move. cancelMoving stops
 * that move and makes a short move to the same end point. Both moves finish in movingEndCall.
 */
using UnityEngine;
using System.Collections;

public class StageStartCameraMove : MonoBehaviour {

	/// <summary>
	/// Naming the tween lets cancelMoving stop only this move.
	/// </summary>
	private const string itweenName = "StartCameraMoveTween" ;
	[SerializeField]
	private float moveTime = 3.0f;						//	カメラの移動スピード
	[SerializeField]
	private float cancelMoveTime = 0.3f;				//	激写演出などでのキャンセル時間

	/// <summary>
	/// 動いている最中はTrue
	/// </summary>
	/// <value>false</value>
	public bool isMoving{ get ; private set ; }

	/// <summary>
	/// カメラの動きスタート
	/// </summary>
	public void moveStart(){

		//  パスを探す
		GameObject levelObj = GameObject.FindGameObjectWithTag( "Level" ) ;
		System.Collections.Generic.List<Vector3> path = levelObj.GetComponent<iTweenPath>().nodes ;

		//  移動中または、パスが無い場合
		if( isMoving || (path.Count == 0) ){
			// Returns before any event is sent, so a call during a move only logs the error.
			Debug.LogError( "StageStartCameraMove Error" ) ;
			return ;
		}

		//  カメラの移動開始を通知
		GetComponent<StageManager>().onStageCameraMoveBegin() ;

		//  カメラを開始地点へ移動
		Camera mainCamera = Camera.main ;
		// Each node but the last keeps its x and y and takes the camera's z, so the move stays at
		// the camera's depth.
		for( int i = 0; i < path.Count -1; i++ ){
			path[i] = new Vector3( path[i].x, path[i].y, mainCamera.transform.position.z ) ;
		}
		// 終点にはお茶を当てる
		GameObject teaObj = GameObject.FindGameObjectWithTag("Tea");
		// The last node is replaced by the Tea object's position.
		path[ path.Count - 1] = new Vector3( teaObj.transform.position.x, teaObj.transform.position.y, mainCamera.transform.position.z ) ;
		// カメラを始点に置く
		mainCamera.transform.position = path[0] ;
		isMoving = true ;

		//  動かす
		Hashtable hashtable = new Hashtable() ;
		hashtable.Add( "name", itweenName );
		hashtable.Add( "path", path.ToArray() );
		hashtable.Add( "easeType", iTween.EaseType.linear );
		// Total time grows with the node count: moveTime 3 over 4 nodes gives 12 seconds.
		hashtable.Add( "time", moveTime * path.Count ) ;
		hashtable.Add( "oncomplete", "movingEndCall" );
		hashtable.Add( "oncompletetarget", gameObject ) ;
		iTween.MoveTo( mainCamera.gameObject, hashtable ) ;

	}

	/// <summary>
	/// 移動中止処理
	/// </summary>
	public void cancelMoving(){

		//  動きを止める
		iTween.StopByName( Camera.main.gameObject, itweenName ) ;
		GameObject mainCamera = Camera.main.gameObject ;
		
		//  お茶の位置でストップ
		GameObject teaObj = GameObject.FindGameObjectWithTag("Tea");
		Vector3 newpos = new Vector3( teaObj.transform.position.x, teaObj.transform.position.y, mainCamera.transform.position.z ) ;
		//  動かす
		Hashtable hashtable = new Hashtable() ;
		hashtable.Add( "x", newpos.x ) ;
		hashtable.Add( "y", newpos.y ) ;
		hashtable.Add( "easeType", iTween.EaseType.linear );
		hashtable.Add( "time", cancelMoveTime ) ;
		hashtable.Add( "oncomplete", "movingEndCall" );
		hashtable.Add( "oncompletetarget", gameObject ) ;

		iTween.MoveTo( mainCamera, hashtable ) ;

	}

	/// <summary>
	/// 動き終了の実装
	/// </summary>
	private void movingEndCall(){

		// Only a completion while the component is enabled sends the end event. The component is
		// disabled right after, so a later completion only clears isMoving.
		if( enabled )
		{
			//	アニメーションに関するイベント
			GetComponent<StageManager>().onStageCameraMoveEnd() ;
		}

		//	移動関係のスクリプトは無効化
		enabled = false ;
		isMoving = false ;
	}
}

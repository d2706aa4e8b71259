using UnityEngine;

/// <summary>
/// Zooms the orthographic camera out and back after each shot. Zoom-out takes zoomOutPercent of the
/// total time and zoom-in takes the rest.
/// </summary>
public class CameraShootingZoom : MonoBehaviour {

	//	ズームの状態
	private enum ZOOM_STATE {

		NONE = -1,			//	ズームしていない
		OUT = 1,			//	ズームアウト中
		IN,					//	ズームイン中

	};

	[Range(0.01f, 10.0f)]
	public float zoomSpeed = 0.3f;					//	ズームアウトの速度を調整
	[Range(0.1f, 10.0f)]
	public float timeFactor = 3.0f;					//	ズームアウトの時間を調整
	[Range(1, 99)]
	public int zoomOutPercent = 35;					//	ズームアウトする時間の割合

	private float startSize;			//	初期サイズ
	private float nowTime;				//	現在の時間
	private float allTime;				//	ズーム時間
	private float deltaSize;			//	サイズ差分

	private ZOOM_STATE state = ZOOM_STATE.NONE;			//	ズームの状態

	//  Stage Manager
	private StageManager stageMng;

	//  Use this for initialization
	void Start () {}

	//  On Enable
	private void OnEnable() {

		//  Stage Manager
		stageMng = GameObject.FindGameObjectWithTag( "StageManager" ).GetComponent<StageManager>();
		//  イベントを登録
		stageMng.onPlayerShootEvent += onPlayerShoot;

	}

	//  On Disable
	private void OnDisable() {

		//  イベントを解除
		stageMng.onPlayerShootEvent -= onPlayerShoot;

	}

	//  Update is called once per frame
	public void Update () {

		switch( state )
		{

		//	ズームしていない
		case ZOOM_STATE.NONE:
			return;


		//	ズームアウト中
		case ZOOM_STATE.OUT:
			{

				//	現在時間を加算
				nowTime += Time.deltaTime;

				// With allTime 2 s and zoomOutPercent 35, zoom-out lasts 0.7 s and zoom-in lasts
				// 1.3 s.
				float ratio = ( zoomOutPercent / 100.0f );				//	ズームアウト部分の時間比率
				float rangeTime = allTime * ratio;
				float ratioTime = nowTime / rangeTime;					//	この時間でのズーム比率
				float maxSize = this.GetComponent<CameraCorrect>().getMaxCameraSize() ;					//	ズームの最大値

				//	0～1の範囲を0～Π/2のサイン軸に変換する
				deltaSize = zoomSpeed * Mathf.Sin( ( Mathf.PI / 2.0f ) * ratioTime );
				// The offset is clamped so the size never passes the CameraCorrect maximum.
				// zoom-in then shrinks this clamped offset, not zoomSpeed.
				if( startSize + deltaSize > maxSize )
				{
					//  最大値に収める
					deltaSize = maxSize - startSize;
				}
				camera.orthographicSize = startSize + deltaSize ;

				if( nowTime >= rangeTime ) {

					// nowTime restarts so zoom-in measures its own share of allTime from zero.
					state = ZOOM_STATE.IN;
					nowTime = 0.0f;

				}

				return;

			}


		//	ズームイン中
		case ZOOM_STATE.IN:
			{

				//	現在時間を加算
				nowTime += Time.deltaTime;

				//  ズームイン部分の割合
				float ratio = ( 100.0f - zoomOutPercent ) / 100.0f;
				//  ズームインにかける時間
				float rangeTime = allTime * ratio;
				//  この時間でのズーム割合
				float ratioTime = nowTime / rangeTime;

				//  サイズを戻す
				camera.orthographicSize = startSize + deltaSize * Mathf.Cos( ( Mathf.PI / 2.0f ) * ratioTime );

				//  終了判定
				if( nowTime >= rangeTime ) {

					state = ZOOM_STATE.NONE;
					// The size snaps to the exact start value, because the last cosine step may
					// not land on it.
					camera.orthographicSize = startSize;

				}

				return;

			}

		}

	}

	//	球を打った後のイベント
	public void onPlayerShoot( GameObject player, Vector2 shoot )
	{

		// Longer shots zoom longer. A shot magnitude of 6 with timeFactor 3 gives 2 s.
		allTime = shoot.magnitude / timeFactor;			//	ズームアウトの時間を計算

		nowTime = 0.0f;					//	現在時間をリセット
		// The start size is read at shoot time. A shot during a running zoom starts again from the
		// current, already zoomed size.
		startSize = Camera.main.orthographicSize;	//	初期サイズを登録
		state = ZOOM_STATE.OUT;			//	ステートを変更

	}

	

	
}

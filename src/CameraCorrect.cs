/*
 * Keeps an orthographic camera inside the stage. Awake sets the start size. Update polls each
 * frame until an object tagged Level exists, then build reads the stage size and caps the zoom
 * limits to it. From then on, LateUpdate clamps size and position every frame, and other camera
 * scripts read the limits through the getters once initialized is true.
 */
using UnityEngine;

/// <summary>
/// ステージの内だけ、カメラが入り込まないように補正をかけるスクリプト
/// </summary>
public class CameraCorrect : MonoBehaviour
{
	[SerializeField]
	float startCameraSize = 2.7f;

	[SerializeField]
	float maxCameraSize = 4.0f;	//	最大値
	
	[SerializeField]
	float minCameraSize = 2.3f;	//	最小値

	GameObject levelObject;		//	level.prefab
	Vector2 stageSize;			//	ステージのサイズ

	/** 既に初期化が終わっているか. */
	[HideInInspector]
	public bool initialized{
		get;
		private set;
	}

	void Awake()
	{
		//	表示処理が無くても、ステージ開始表現以前にカメラがグニンっと見えてるので
		//	シーン開始時に呼んで
		Camera.main.orthographicSize = startCameraSize;
	}

	//	カメラの情報をセット
	private void build(){
		StageFieldSetting settingPref = GameObject.FindGameObjectWithTag("Level").GetComponent<StageFieldSetting>();
		//	ステージ情報
		Vector2 dataSize = settingPref.stageSizeData;
		// The setting value is scaled by 0.01, so a stage size of 1000 becomes 10.
		stageSize = dataSize * 0.01f;

		//	戻し用準備
		float screenAspect = (float)Screen.width / (float)Screen.height;
		
		//	最大値になった時のサイズを計算
		float d1 = (stageSize.y / 2);	//	ステージサイズから最大サイズを計算
		float d2 = (stageSize.x / 2) / screenAspect;
		float cameraMaxSize = 0;
		// The largest size that fits is the smaller of half the stage height and half the stage
		// width divided by the aspect. For a 10x8 stage at aspect 1.5: d1 = 4, d2 = 5 / 1.5 ≈
		// 3.33, so 3.33 is used.
		if (d1 < d2) {
			cameraMaxSize = d1;
		} else {
			cameraMaxSize = d2;
		}
		
		//	カメラのサイズ変更の最小値・最大値変更
		if (minCameraSize > cameraMaxSize) {	//	最小値が、最大値より大きいならば、最大値と同じに
			minCameraSize = cameraMaxSize;
		}
		if (cameraMaxSize < maxCameraSize) {	//	最大値は、最大値が決まったから、それ以下の値なら、最大値はそれに変更
			maxCameraSize = cameraMaxSize;
		}
		
		//	init終了
		initialized = true;
	}

	void Update(){
		//	内容が無い時、シーンの情報を探し出す（レベルにセットされているから・・・）
		if( initialized == false ){
			levelObject = GameObject.FindGameObjectWithTag("Level");
			if (levelObject != null) {
				build();
			}
		}
	}

	/// <summary>
	/// LateUpdate runs after the Update of other scripts, so any zoom or move they make in the same
	/// frame is corrected before rendering.
	/// </summary>
	void LateUpdate ()
	{
		// カメラが映せる範囲をステージに収める.
		if ( initialized ) {
			correct ();
		}
	}

	//	補正
	public void correct(){

		//	カメラの移動範囲
		float d = camera.orthographicSize;
		
		//	戻し用準備
		float screenAspect = (float)Screen.width / (float)Screen.height;
		
		//	サイズの範囲を制限する
		d = Mathf.Clamp(d, minCameraSize, maxCameraSize);
		camera.orthographicSize = d;
		
		//	ステージと一致するサイズに変える
		float height = d;
		float width = height * screenAspect;
		
		//	カメラの位置を取得
		Vector3 cameraPos = transform.localPosition;
		
		//	カメラがステージの外にでた時は、はみ出さないように補正 x
		//	右側（他も一緒）
		//	右側にカメラの幅を足して、ステージの幅より大きくなったら
		//	カメラの幅を引いて、補正
		if( cameraPos.x + width > stageSize.x*0.5f ){
			cameraPos.x = stageSize.x*0.5f - width;
		}
		//	左側
		else if ( cameraPos.x - width < -stageSize.x*0.5f ){
			cameraPos.x = -stageSize.x*0.5f + width;
		}
		
		//	カメラがステージの外にでた時は、はみ出さないように補正 y
		//	上
		if ( cameraPos.y + height > stageSize.y*0.5f ){
			cameraPos.y = stageSize.y*0.5f - height;
		}
		//	下
		else if ( cameraPos.y - height < -stageSize.y*0.5f ){//上記と同じ
			cameraPos.y = -stageSize.y*0.5f + height;
		}
		
		transform.localPosition = cameraPos;
	}

	/** 現在のステージの最大値を返す. */
	public float getMaxCameraSize(){
		// Before build has run, this logs an error but still returns the serialized value.
		if( initialized == false ){
			Debug.LogError("getMaxCameraSize Error : Not CameraCorrect build");
		}
		return maxCameraSize;
	}

	/** 現在のステージの最小値を返す. */
	public float getMinCameraSize(){
		if( initialized == false ){
			Debug.LogError("getMinCameraSize Error : Not CameraCorrect build");
		}
		return minCameraSize;
	}
}

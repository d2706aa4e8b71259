using UnityEngine;

/// <summary>
/// Base class for mission displays. It redraws every frame through disp and reacts to stage clear.
/// </summary>
public abstract class IDispMission : MonoBehaviour {

	//  Stage Manage
	private StageManager stageManager ;

	//  check/falseマーク
	protected GameObject check ;
	/// <summary>
	/// check and NG exist only after base Start runs. Subclasses must call base.Start before
	/// touching them.
	/// </summary>
	protected GameObject NG ;

	//  並列処理での表示関数
	protected abstract void disp() ;

	//  ステージクリア処理
	protected abstract void onStageClear() ;

	// Use this for initialization
	protected virtual void Start () {

		//  Stage Managerを取得
		this.stageManager = GameObject.FindGameObjectWithTag( "StageManager" ).GetComponent<StageManager>() ;
		//  ステージクリアのイベントを登録しておく
		this.stageManager.onStageClearEvent += onStageClear ;

		//  check/false画像の参照を取得
		check = transform.FindChild( "Check" ).gameObject ;
		// The prefab needs children named "Check" and "NG".
		NG = transform.FindChild( "NG" ).gameObject ;
	}
	
	// Update is called once per frame
	void Update () {

		//  表示を更新
		disp() ;

	}

}

/*
 * Shows the destroy-all-enemies main mission as a current/start count label. It turns the check on
 * once the current count reaches the start count, and it shows the failure mark at stage clear if
 * the check never came on.
 */
using UnityEngine;

public class DispMainmissionEnemy : IDispMission {

	[HideInInspector]
	public MainMission_DestroyAllEnemy mission ;

	private UILabel label ;

	protected override void Start()
	{

		//  親のスタートを呼んで初期化
		base.Start() ;

		//  子を取得
		label = transform.FindChild( "Label" ).GetComponent<UILabel>() ;

		//  最初に一度描画して表示を初期化する
		this.disp() ;

	}

	/// <summary>
	/// Runs from the base class Update every frame, so the label text is rebuilt each frame.
	/// </summary>
	protected override void disp()
	{

		//  ミッションが設定されていない場合、表示しない
		if( mission == null ){ return ; }

		//  文字列を構成
		this.label.text = string.Format( "{0}/{1}", mission.currentCount, mission.startCount ) ;

		//  ミッションをクリアしたら
		if( mission.currentCount >= mission.startCount && !check.activeSelf ){

			//  チェックマークを表示
			check.SetActive( true ) ;

		}

	}

	//  ステージクリア処理
	protected override void onStageClear()
	{

		if( !check.activeSelf ){

			//  ミッション失敗のオーバーレイを入れる
			NG.SetActive( true ) ;

		}
	}

}

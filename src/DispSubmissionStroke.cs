/*
 * Shows the under-stroke sub mission as current/target strokes. Going over the target shows the
 * failure mark, and stage clear checks the mission only if that never happened.
 */
using UnityEngine;

public class DispSubmissionStroke : IDispMission {

	[HideInInspector]
	public SubMission_UnderStroke mission ;

	private UILabel label ;

	protected override void Start()
	{
		//  親のスタートを呼んで初期化
		base.Start() ;
		
		//  子を取得
		label = transform.FindChild( "Label" ).GetComponent<UILabel>() ;
		
		//  最初に一度描画して表示を初期化する
		disp() ;
	}
	
	protected override void disp()
	{
		
		//  ミッションが設定されていない場合、表示しない
		if( mission == null ){ return ; }

		//  文字列を構成
		label.text = string.Format( "{0}/{1}", mission.currentCount, mission.targetCount ) ;

		//  目標打数を超えたら失敗
		if( mission.currentCount > mission.targetCount && !NG.activeSelf )
		{
			// Reaching the target exactly still passes: 3 of 3 shows no mark, but 4 of 3 fails.
			NG.SetActive( true ) ;
		}
		
	}
	
	//  ステージクリア処理
	protected override void onStageClear()
	{
		if( !NG.activeSelf ){

			check.SetActive( true ) ;

		}
	}

}

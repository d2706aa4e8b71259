/*
 * Shows the no-OB sub mission as passed from the start, and switches to the failure mark the first
 * time the mission's targetClear flag is false.
 */
using UnityEngine;

public class DispSubmissionNoOB : IDispMission {

	[HideInInspector]
	public SubMission_NoOB mission ;

	protected override void Start()
	{

		//  親のスタートを呼んで初期化
		base.Start() ;

		//  クリア状態を最初に出しておく
		check.SetActive( true ) ;
	}
	
	protected override void disp()
	{
		
		//  ミッションが設定されていない場合、表示しない
		if( mission == null ){ return ; }

		//  失敗したら失敗画像をセット
		if( !mission.targetClear
		   && !NG.activeSelf ){

			//  チェックを無効、×を有効
			check.SetActive( false ) ;
			// Stage clear changes nothing, so whichever mark is shown at that moment stands.
			NG.SetActive( true ) ;

		}
		
	}
	
	//  ステージクリア処理
	protected override void onStageClear()
	{

	}
	
}

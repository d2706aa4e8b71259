/*
 * Shows the no-break-box sub mission as passed from the start, and flips it to failed once the
 * current count falls below the start count.
 */
using UnityEngine;

public class DispSubmissionNoBreakBox : IDispMission {
	
	[HideInInspector]
	public SubMission_NoBreakBox mission ;
	
	private UILabel label ;
	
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

		//  失敗したらフラグ立て＆失敗画像をセット
		if( mission.currentCount < mission.startCount
		   && !NG.activeSelf ){

			//  チェックを無効、×を有効
			check.SetActive( false ) ;
			// Nothing turns NG back off, and the NG guard keeps this swap from repeating; stage
			// clear leaves the marks as they are.
			NG.SetActive( true ) ;

		}
		
	}
	
	//  ステージクリア処理
	protected override void onStageClear()
	{

	}
	
}

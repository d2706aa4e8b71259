/*
 * Shows the score sub mission as a gauge filled by current over target score, with a check that
 * follows whether the target is currently met. At stage clear, an unchecked mission gets the
 * failure mark.
 */
using UnityEngine;

public class DispSubmissionScore : IDispMission {
	
	[HideInInspector]
	public SubMission_Score mission;
	
	private UISprite gaugeSprite ;
	
	protected override void Start()
	{
		
		//  親のスタートを呼んで初期化
		base.Start() ;
		
		//  子を取得
		gaugeSprite = transform.FindChild( "Icon" ).GetComponent<UISprite>() ;
		
		//  最初に一度描画して表示を初期化する
		this.disp() ;
		
	}
	
	protected override void disp()
	{
		
		//  ミッションが設定されていない場合、表示しない
		if( mission == null ){ return ; }
		
		
		//  割合を求める
		float ratio = (float)mission.currentCount / (float)mission.targetCount;
		// Clamped to full: 300 of 200 gives 1.5, which is shown as 1.0; 100 of 200 shows half.
		if( ratio > 1.0f ){ ratio = 1.0f ; }
		gaugeSprite.fillAmount = ratio;
		
		//  ミッションをクリアしたら
		if( mission.currentCount >= mission.targetCount ){
			
			//	チェックマークを表示
			if( !check.activeSelf ){ check.SetActive( true ) ; }
			
		}
		else{
			
			//	外す
			if( check.activeSelf ){ check.SetActive( false ) ; }
			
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

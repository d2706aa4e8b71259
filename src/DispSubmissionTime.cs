/*
 * Shows the time-limit sub mission as a gauge that empties as time runs. It fails once the current
 * time passes the target time, and otherwise the check comes on at stage clear.
 */
using UnityEngine;

public class DispSubmissionTime : IDispMission {

	[HideInInspector]
	public SubMission_TimeLimit mission ;

	private UISprite gaugeSprite;

	protected override void Start()
	{
		
		//  親のスタートを呼んで初期化
		base.Start() ;
		
		//  子を取得
		gaugeSprite = transform.FindChild( "TimeDisp" ).GetComponent<UISprite>() ;
		
		//  最初に一度描画して表示を初期化する
		this.disp() ;
		
	}

	protected override void disp()
	{
		
		//  ミッションが設定されていない場合、表示しない
		if( mission == null ){ return ; }
		
		//  割合を求める
		float ratio = mission.currentTime / mission.targetTime ;				//  時間割合を求める
		if( ratio > 1.0f ){ ratio = 1.0f ; }
		// The gauge shows time left: 15 of 60 seconds gives a ratio of 0.25 and a fill of 0.75.
		// Past the limit, the clamp holds the gauge at empty.
		gaugeSprite.fillAmount = 1.0f - ratio ;

		//  目標タイムを超えたら失敗
		if( mission.currentTime > mission.targetTime
		&& !NG.activeSelf ){

			NG.SetActive( true );
		
		}

	}
	
	//  ステージクリア処理
	protected override void onStageClear()
	{
		if( !NG.activeSelf ){

			check.SetActive( true );

		}
	}
}

/*
 * Marks the hole-in main mission with a check once the mission's holein flag is set.
 */
using UnityEngine;

public class DispMainmissionHoleIn : IDispMission {

	[HideInInspector]
	public MainMission_Golf mission ;

	protected override void Start()
	{

		//  親のスタートを呼んで初期化
		base.Start() ;

	}
	
	protected override void disp()
	{
		
		//  ミッションが設定されていない場合、表示しない
		if( mission == null ){ return ; }

		//  入ったら
		if( mission.holein && !check.activeSelf ){
			
			//  チェックマークを表示
			check.SetActive( true ) ;
			
		}
		
	}
	
	//  ステージクリア処理
	protected override void onStageClear()
	{
		
		// Stage clear always sets the check here, whether or not holein was seen, and the failure
		// mark is never shown.
		check.SetActive( true ) ;
		
	}
}

/*
 * Shows the get-star sub mission as a collected/target label. The check turns on at the target and
 * stays on, and a stage clear without it shows the failure mark.
 */
using UnityEngine;

public class DispSubmissionStar : IDispMission {

	[HideInInspector]
	public SubMission_GetStar mission;

	private UILabel label;

	protected override void Start()
	{
		//  親のスタートを呼んで初期化
		base.Start();

		//  子を取得
		this.label = transform.FindChild( "Label" ).GetComponent<UILabel>();

		//  最初に一度描画して表示を初期化する
		disp();
	}

	protected override void disp()
	{
		//  ミッションが設定されていない場合、表示しない
		if( mission == null ) return;

		//  文字列を構成
		label.text = string.Format( "{0}/{1}", mission.currentCount, mission.targetCount );

		//  ミッションをクリアしたら
		if( mission.currentCount >= mission.targetCount && !check.activeSelf ){

			//  チェックマークを表示
			check.SetActive( true );

		}
	}
	
	//  ステージクリア処理
	protected override void onStageClear()
	{
		// Triggered by the stage-clear event subscribed in the base Start.
		if( !check.activeSelf ){

			//  ミッション失敗のオーバーレイを入れる
			NG.SetActive(true);

		}
	}
}

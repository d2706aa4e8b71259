/*
 * A breakable enemy. Update turns it back toward upright unless the game is paused. Damage shows
 * the band and damage face children once HP drops below a set share. Breaking adds the enemy
 * score, spawns an optional effect and a score number, reports to the stage manager and destroys
 * the object.
 */
using UnityEngine;

public class Enemy : BreakObject
{
	/** ゲームオブジェクト破壊時に生成するエフェクトPrefab. */
	public GameObject effectPrefab = null;
	
	/** ダメージ表情の表示割合. */
	[Range(1,99)]
	public float dispDamageSpritePercent = 50;

	private void Update(){
		//	ストップ中はダメです
		if( stageManager.isGamePause ){
			return;
		}

		// eulerAngles come in the range 0 to 360 and are mapped to -180 to 180. At 30° the angular
		// velocity drops by sin × 90 = 45 each frame. At 330°, which maps to -30°, it rises by 45,
		// so the enemy is pushed back toward 0.
		float angleZ = gameObject.transform.localRotation.eulerAngles.z;
		if( angleZ > 180){
			angleZ -= 360;
		}
		rigidbody2D.angularVelocity += -Mathf.Sin(angleZ*Mathf.Deg2Rad) * 90;
	}

	//	ダメージを食らう
	public override void addDamage(float damage){
		base.addDamage( damage);

		//	一定以下のダメージを受けたらダメージ表情にする
		if( damage > 0 && hp / maxHp < dispDamageSpritePercent * 0.01f ){
			transform.FindChild("Band").gameObject.SetActive(true);			//	バンドエイドの表示
			transform.FindChild("DamageFace").gameObject.SetActive(true);	//	そして表情を変えます
		}
	}

	//	壊れる時の処理
	public override void Break ()
	{
		//	score
		int score = ScoreDefined.DestroyEnemy;
		levelScore.addScore( score );
		
		//	壊れるエフェクト
		if (effectPrefab != null) {
			GameObject obj = Instantiate (effectPrefab) as GameObject;
			obj.transform.position = gameObject.transform.position;
			obj.transform.parent = gameObject.transform.parent;
		}
		
		//	CreateScoreNumberDisp.cs を spawn 
		CreateSocreNumberDisp.createNumber(score,gameObject.transform.position);
		
		//	この敵が破壊された
		stageManager.onBreakEnemy (gameObject);
		
		//	destroy
		Destroy (gameObject);
	}
}

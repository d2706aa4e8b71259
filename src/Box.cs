/*
 * A breakable box. Damage goes through the base class HP rules, and the sprite changes once HP
 * falls below a set share of its maximum. Breaking adds a score chosen by scoreType, spawns an
 * optional effect and a score number at the box, reports to the stage manager and destroys the
 * object.
 */
using UnityEngine;

public class Box : BreakObject
{
	//	実行時のパラメーター

	/** ダメージ表情スプライト. */
	public Sprite damageSprite = null;

	[Range(1,99)]
	public float changeSpritePercent = 50;		//	HPの何％でダメージ姿に変更するか

	public GameObject effectPrefab = null;		//	ブロック破壊時に発生するエフェクト

	public Score_Type scoreType = Score_Type.Box;	//	スコアの種別

	public enum Score_Type{
		Box = 0,
		MetalBox,
		IceBox
	}

	//	ダメージを受けた
	public override void addDamage (float damage)
	{
		// The base call runs first so that hp already includes this hit when the ratio is checked.
		// For example, with maxHp 100 and changeSpritePercent 50, a hit that leaves hp at 40 gives
		// 0.4 < 0.5, so the damage sprite is shown.
		base.addDamage (damage);

		//	ダメージ表示
		if (damage > 0 && hp / maxHp < changeSpritePercent * 0.01f) {	//	ダメージを受け、HPが一定以下になったらダメージ顔
			GetComponent<SpriteRenderer> ().sprite = damageSprite;
		}
	}

	//	壊れる時の処理
	public override void Break ()
	{
		//	score
		int score = 0;
		// Only the three enum values set a score. Any other value leaves score at 0.
		switch( scoreType ){
		case Score_Type.Box:
			score = ScoreDefined.BoxBreak;
			break;
		case Score_Type.MetalBox:
			score = ScoreDefined.MetalBoxBreak;
			break;
		case Score_Type.IceBox:
			score = ScoreDefined.IceBoxBreak;
			break;
		}
		levelScore.addScore( score );

		//	壊れるエフェクト
		if (effectPrefab != null) {
			GameObject obj = Instantiate (effectPrefab) as GameObject;
			obj.transform.position = gameObject.transform.position;
			obj.transform.parent = gameObject.transform.parent;
		}

		//	CreateScoreNumberDisp.cs を spawn 
		CreateSocreNumberDisp.createNumber(score,gameObject.transform.position);

		//	このボックスが破壊された
		stageManager.onBreakObject (gameObject);

		//	destroy
		Destroy (gameObject);
	}
}

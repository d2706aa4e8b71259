using UnityEngine;

/// <summary>
/// ボールがぶつかるとHPが下がって壊れるオブジェクトの基礎クラス.
/// </summary>
public abstract class BreakObject : MonoBehaviour
{
	protected StageManager stageManager;	//	ステージマネージャー
	protected LevelScore   levelScore;		//	現在レベルのスコア

	public float defence = 30f;		//	防御力
	public float hp = 100f;		//	体力（ヒットポイント）
	protected float maxHp;		//	体力最大値.

	/// <summary>
	/// maxHp is taken from the inspector hp here, so hp must be set before Awake runs.
	/// </summary>
	protected virtual void Awake ()
	{
		//	必要なコンポネントを探しておく
		stageManager = GameObject.FindGameObjectWithTag ("StageManager").GetComponent<StageManager> ();
		levelScore   = GameObject.FindGameObjectWithTag("StageManager").GetComponent<LevelScore>();
		maxHp = hp;
	}

	//	あたった
	protected virtual void OnCollisionEnter2D (Collision2D col)
	{
		onCollision( col );
	}

	//	オブジェクトが衝突した時のダメージ計算
	private void onCollision(Collision2D col)
	{
		string tag = col.gameObject.tag;
		// Only a moving (non-kinematic) ball deals damage, which is speed times its attack minus
		// defence. For example, 5 x 10 - 30 = 20.
		if (tag == "Player" 						//	プレイヤーのボール
			&& col.gameObject.rigidbody2D.isKinematic == false) {	//	移動中
			//	ダメージを食らう
			float att = col.gameObject.GetComponent<Ball> ().attack;
			float damage = (col.relativeVelocity.magnitude * att) - defence;
			addDamage (damage);
		} else {
			// For enemies and blocks the damage uses the other body's mass; any other object uses
			// this object's own mass, and Gimmick deals none.
			if (tag == "Enemy"						//	敵
				|| tag == "Block") {				//	ブロック
				//	体当たりによるダメージ
				float damage = (col.relativeVelocity.magnitude * col.gameObject.rigidbody2D.mass) - defence;
				addDamage (damage);
			} else if (tag == "Gimmick") {			//	動くブロック
				//	ダメージは受けない
			} else {	//	プレイヤーのボール以外が当たってきた
						//	オブジェクトが当たった時のダメージ	ダメージ＝　「相対速度」x「自分のmass」- ブロックの防御力
						//	ぶつけられた方が速くなるとダメージ受ける
				float damage = (col.relativeVelocity.magnitude * this.gameObject.rigidbody2D.mass) - defence;
				addDamage (damage);
			}
		}
	}

	//	ダメージを食らう
	public virtual void addDamage( float damage ){
		// Zero or negative results, such as impacts softer than defence, are ignored, and so is any
		// hit on an object already broken.
		if( damage <= 0 || hp < 0 ){
			return;		//	ダメージなしなので何もしない
		}

		// ダメージを体力から引く
		hp -= damage;

		// Breaks only once hp drops below 0. Exactly 0 survives.
		if (hp < 0) {
			//	オブジェクトを壊す
			Break ();
		}
	}

	public abstract void Break ();		//	オブジェクトが壊れたと判断した時の処理
}

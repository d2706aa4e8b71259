using UnityEngine;

/// <summary>
/// Enemy wild.
/// フワフワ状態の処理
/// </summary>
public class EnemyFly : Enemy
{
	bool destroy;
	
	[HideInInspector]
	public bool breakBalloon;
	
	float afterGravity = 0.7f;
	
	/// <summary>
	/// When the balloon breaks, gravity is switched on once; the gravityScale check stops the
	/// components from being destroyed twice.
	/// </summary>
	private void Update(){
		if( breakBalloon == false ){
			return;
		}
		if( rigidbody2D.gravityScale != afterGravity ){
			rigidbody2D.gravityScale = afterGravity;
			
			transform.FindChild("DamageFace").gameObject.SetActive(true);	//	表情を変えます
			Destroy( GetComponent<EnemyFlyMove>());
			Destroy( GetComponent<EnemyFlyRoll>());
		}
	}
	
	protected override void OnCollisionEnter2D (Collision2D col)
	{
		base.OnCollisionEnter2D(col);
		// Before the balloon breaks, hits do normal damage only. After that, the first contact
		// with any listed tag breaks the enemy once, guarded by destroy and by a hit that has
		// already broken it.
		if( hp < 0 ){
			return;
		}
		if( breakBalloon == false ){
			return;
		}
		if( destroy ){
			return;
		}

		switch( col.gameObject.tag ){
		case "Ground":
		case "Block":
		case "Water":
		case "Player":
		case "Gimmick":
		case "Sand":
		case "Enemy":
		case "Green":
		case "Hole":
		case "Ice":
			destroy = true;
			Break();
			break;

		default:
			destroy = false;
			break;
		}
	}
}

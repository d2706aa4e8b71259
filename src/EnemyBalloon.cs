/*
 * The balloon of a flying enemy. The first Player contact plays the break animation and turns off
 * its collider. It then plays the sound after seDelay, destroys itself after destroyDelay, and
 * sets breakBalloon on the parent EnemyFly. onBreak stops a second contact from doing any of this
 * again.
 */
using UnityEngine;

/// <summary>
/// Enemy balloon.
/// 風船状態の処理
/// </summary>
[RequireComponent(typeof(SpriteRenderer))]
public class EnemyBalloon : MonoBehaviour {
	bool onBreak;
	Animator anim;
	
	[SerializeField, Label("風船破裂SE")]
	SE_TAG breakSE;
	
	EnemyFly enemyFly;
	
	private void Awake(){
		anim = GetComponent<Animator>();
		// The parent object must carry EnemyFly.
		enemyFly = transform.parent.GetComponent<EnemyFly>();
	}
	
	private void OnCollisionEnter2D( Collision2D col ){
		if (onBreak) {
			//	破裂してる場合なんもなし
			return;
		}
		if (col.gameObject.tag == "Player") {
			onBreak = true;
			anim.SetTrigger("onBreak");
			GetComponent<CircleCollider2D>().enabled = false;
			// Invoke calls the methods by name after the delay, so the strings must match the
			// method names.
			Invoke("playSE",seDelay);
			Invoke("destroyGameObject",destroyDelay);
			enemyFly.breakBalloon = true;
		}
	}
	
	private float seDelay = 0.1f;
	
	private void playSE(){
		if( breakSE != SE_TAG.NONE ){
			Singleton<AudioManager>.Instance.playSE(breakSE);
		}
	}
	
	private float destroyDelay = 1.0f;
	
	private void destroyGameObject(){
		Destroy(this.gameObject);
	}
	
}

/*
 * Sticks a moving ball tagged Player to this board: a collision records the contact, LateUpdate
 * freezes the ball and plays the effect and sound, and after a delay Update reports the stop to
 * the stage manager with the inverted contact normal. Contacts within noEffectiveTime seconds of a
 * shot are ignored, and each shot also cancels a pending report. Only one collision is tracked at
 * a time, from capture until the report clears hitCollision.
 */
using UnityEngine;

public class StickyBoard : MonoBehaviour {

	private StageManager stageMng;
	private float deltaTime = 0;

	[SerializeField]
	[Label("接触エフェクト")]
	private GameObject effectPrefab;

	[Label("接触SE")]
	[SerializeField]
	private SE_TAG stickySE;

	// 事前の発射から、効果を適用するまでの時間
	private float noEffectiveTime = 0.1f;


	// 貼り付き検知後、ボールを止めるまでの時間
	[Label("ボール停止処理までのディレイ")]
	[SerializeField]
	private float delay = 0.5f;

	private bool delayStart;
	private float deltaDelay;
	private Collision2D hitCollision;

	/// 止めるフラグ
	private bool ballStoped;

	void Awake(){
		stageMng = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();
		// Subscribing here makes every shot restart the no-effect window.
		stageMng.onPlayerShootEvent += new StageManager.PlayerShootHandler(onShoot);
	}

	void Update(){
		deltaTime += Time.deltaTime;
		if(delayStart && hitCollision != null){
			deltaDelay += Time.deltaTime;
			// With delay 0.5 the report fires on the first frame more than half a second after the
			// ball was frozen.
			if(deltaDelay > delay){
				// 発生座標とか法線を取り出しておく
				var point = hitCollision.contacts[0].point;
				var normal = hitCollision.contacts[0].normal;
				normal *= -1;	// 反転させる
				
				// 強制突き刺し処理を実行、尚、velocityは不要なので送らない
				stageMng.onPlayerStopped(hitCollision.gameObject, "Gimmick", point, normal);
				hitCollision = null;
				deltaDelay = 0;
			}
		}
	}
	
	/// <summary>
	/// Raises the player shoot event.
	/// </summary>
	/// <param name="ball">Ball.</param>
	/// <param name="shoot">Shoot.</param>
	private void onShoot(GameObject ball, Vector2 shoot){
		deltaTime = 0;
		// Restarts the no-effect window and cancels a pending delayed report.
		delayStart = false;
	}

	void OnCollisionEnter2D(Collision2D col) {
		onCollision(col);
	}

	void OnCollisionStay2D(Collision2D col) {
		onCollision(col);
	}

	private void onCollision(Collision2D col){
		// もし、無効時間中の場合は終了
		if(deltaTime < noEffectiveTime){
			return;
		}

		// While a collision is pending, later contacts are ignored.
		if(hitCollision == null){
			if (col.gameObject.tag == "Player") {
				// ボールが移動してない場合は終了
				if( ! col.gameObject.GetComponent<Ball>().enableStopCheck){
					return;
				}
				ballStoped = true;
				hitCollision = col;
			}
		}
	}

	// 真ん中で止めたいので最後に置く
	void LateUpdate() {
		if(ballStoped){
			ballStoped = false;
			// 貼り付きパーツ座標に変更する
			GameObject ball = hitCollision.gameObject;
			// ボールが移動してない場合は終了
			if( ! ball.GetComponent<Ball>().enableStopCheck){
				hitCollision = null;
				return;
			}

			// エフェクト再生
			if(effectPrefab != null){
				Instantiate(effectPrefab, ball.transform.position, Quaternion.identity);
			}
			// 音源再生
			if(stickySE != SE_TAG.NONE){
				Singleton<AudioManager>.Instance.playSE(stickySE);
			}

			// Zeroing velocity and spin, then making the body kinematic, keeps physics from moving
			// the ball during the delay.
			ball.rigidbody2D.velocity = Vector2.zero;
			ball.rigidbody2D.angularVelocity = 0;
			ball.rigidbody2D.isKinematic = true;

			
			delayStart = true;
			deltaDelay = 0;
		}
	}

}

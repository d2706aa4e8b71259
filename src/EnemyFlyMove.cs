/*
 * Makes an object bob up and down around its start position by adding forces to its Rigidbody2D in
 * FixedUpdate, and stops while the game is paused.
 */
using UnityEngine;

/// <summary>
/// Enemy fly move.
/// 常にふわふわ上下する
/// </summary>
public class EnemyFlyMove : MonoBehaviour
{
	[SerializeField]
	float updownHeight = 0.5f;	//	上下する時の幅

	[SerializeField]
	float updownTime = 5.0f;	//	上下する時間

	[SerializeField]
	float speed = 30f;
	
	[SerializeField]
	float clampSpeed = 10f;
	
	Vector3 defaultPos;
	float deltaTime;

	Vector2 addHitForce = Vector2.zero;		//	ぶつかった時に増加する力.
	
	StageManager stageManager;
	
	void Awake()
	{
		stageManager = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();
	}
	
	void Start(){
		// The position at Start is the center of the bobbing.
		defaultPos = gameObject.transform.position;
	}
	
	void FixedUpdate(){
		if (stageManager.isGamePause) {
			//	ゲーム中ではないのでそのまま・・・
			return;
		}

		if(addHitForce != Vector2.zero ){
			//	ぶつかった時の力分を足す
			gameObject.rigidbody2D.AddForce(addHitForce);
			addHitForce = Vector2.zero;
		}
		// The phase wraps every updownTime seconds. With a time of 5, at 1.25 s the angle is π/2,
		// so the target is updownHeight above the start.
		deltaTime += Time.deltaTime;
		if (deltaTime > updownTime) {
			deltaTime -= updownTime;
		}
		
		float radian = ((Mathf.PI * 2) * (deltaTime / updownTime));
		
		Vector3 pos = defaultPos + new Vector3(0, Mathf.Sin(radian) * updownHeight, 0);
		
		Vector3 vec = pos - gameObject.transform.position;
		// This works as a spring toward the target. An offset of 0.5 gives 0.5 × 30 = 15, which is
		// capped at clampSpeed 10.
		Vector3 force = Vector3.ClampMagnitude(vec * speed, clampSpeed);
		
		gameObject.rigidbody2D.AddForce(force);
	}
}

/*
 * Gives a shot ball a one-time dive. After the shot and nonActiveTime of unpaused flight, a touch
 * freezes the ball. It then spins half a turn toward its shot direction with a flame effect and
 * drops straight down with a higher attack. After the drop, Update keeps pushing it along its own
 * up axis for fireTime seconds, then removes the flame.
 */
using UnityEngine;
using System.Collections;

public class PrecipitateBall : MonoBehaviour
{
	StageManager stageManager;

	[Range(1, 100)]
	public float precipitateAttack = 40.0f;
	public float precipitatePower = 6.0f;
	public float precipitateTime = 0.4f;
	
	public float fireTime = 1.5f;
	public float firePower = 120.0f;
	public float nonActiveTime = 0.2f;

	public GameObject effect;
	GameObject effectObject;

	bool shooted = false;
	Vector2 shootDirection;
	float shootedTime = 0.0f;
	bool precipitateEnd = false;

	bool fireOn = false;
	/// <summary>
	/// Unpaused seconds since the drop began, compared with fireTime.
	/// </summary>
	float onFreTime = 0.0f;

	void Awake()
	{
		stageManager = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();
	}

	void Update()
	{
		if( stageManager.isGamePause )
		{
			return;
		}

		if (shooted) {
			shootedTime += Time.deltaTime;
		}

		if (fireOn) {
			onFreTime += Time.deltaTime;
			if( onFreTime < fireTime){
				//炎噴出処理
				addConstantForce ();
			}
			else{
				fireOn = false;
				if(effectObject){
					Destroy(effectObject);
				}
			}
		}

	}

	void addConstantForce()
	{

		// The push follows the ball's local up, its z rotation plus 90 degrees. After a half turn
		// to 180 that is 270, giving a force of (0, -120), straight down.
		float angle = gameObject.transform.localRotation.eulerAngles.z + 90;
		Vector2 foce = new Vector2 (Mathf.Cos (angle * Mathf.Deg2Rad) * firePower, Mathf.Sin (angle * Mathf.Deg2Rad) * firePower);
		rigidbody2D.AddForce (foce);
	}

	void OnEnable()
	{
		stageManager.onPlayerShootEvent += onPlayerShoot;
		stageManager.onTouchDownEvent += onTouchDown;
	}

	void OnDisable()
	{
		stageManager.onPlayerShootEvent -= onPlayerShoot;
		stageManager.onTouchDownEvent -= onTouchDown;
	}

	void onPlayerShoot( GameObject ball, Vector2 shoot )
	{
		shootDirection = shoot;
		shooted = true;
	}

	void onTouchDown( Vector2 pos )
	{
		if (!shooted) {
			return ;
		}

		if (precipitateEnd) {
			return ;
		}
		//発射してから一定時間は反応しない
		if (shootedTime < nonActiveTime) {
			return ;
		}
		//Kinematic状態であった場合
		if (rigidbody2D.isKinematic) {
			return ;
		}

		precipitateEnd = true;
		MyCoroutine.start (precipitate ());

	}

	IEnumerator precipitate()
	{
		if (this == null) {
			yield break;
		}

		Ball ball = GetComponent<Ball>();

		ball.enableStopCheck = false;

		rigidbody2D.isKinematic = true;


		//炎のエフェクト
		bool moveRight = false;
		// Shots with a positive x velocity spin to 180, all others to -180.
		if( shootDirection.x >0 ){
			moveRight = true;
		}

		if (effect != null) {
			Quaternion copyRot = gameObject.transform.localRotation;
			Vector3 copyRotEuler = copyRot.eulerAngles;

			float angle = copyRotEuler.z;
			Vector3 effectRotation = new Vector3 (0, 0, angle);
			float effectAngle = angle - 90;
			float effectDistance = 0.3f;
			// The flame sits 0.3 units along the ball's local down.
			Vector3 effectPosition = gameObject.transform.position + new Vector3 (Mathf.Cos (effectAngle * Mathf.Deg2Rad) * effectDistance, Mathf.Sin (effectAngle * Mathf.Deg2Rad) * effectDistance, 0.0f);
			effectObject = Instantiate (effect, effectPosition, Quaternion.Euler (effectRotation)) as GameObject;
			// Parented so it turns with the ball during the tween.
			effectObject.transform.parent = gameObject.transform;
		}

		TweenRotation tweenRot = gameObject.AddComponent <TweenRotation>();
		if (moveRight) {
			tweenRot.to = new Vector3( 0 , 0, 180);
		} else {
			tweenRot.to = new Vector3( 0 , 0, -180);
		}
		tweenRot.duration = precipitateTime;

		
		// The wait equals the tween duration, so the drop starts as the half turn ends.
		yield return new MyCoroutine.WaitForSeconds (precipitateTime);

		if (this == null) {
			yield break;
		}

		GetComponent<Ball>().attack = precipitateAttack;
		
		rigidbody2D.isKinematic = false;
		rigidbody2D.angularVelocity = 0.0f;
		// Spin is cleared and the fall starts at precipitatePower, 6 units per second by default.
		rigidbody2D.velocity = new Vector2 (0, -precipitatePower);

		//強制的な力を与える
		fireOn = true;

		if (effectObject) {
			foreach (Transform child in effectObject.transform) {
				// The effect's children are switched on only when the drop starts.
				child.gameObject.SetActive (true);
			}
		}

		ball.enableStopCheck = true;
		
	}


}

/*
 * Gives the ball one backspin after the player shoots. The StageManager shot event records the
 * direction, and Update then counts time since the shot. The first qualifying contact after
 * nonActiveTime freezes the body, spins it in place for spinTime and spawns an effect. It then
 * relaunches the ball horizontally opposite to the shot and sets the Ball's attack to
 * backSpinAttack. The Ball's stop check is switched off while this runs.
 */
using UnityEngine;
using System;
using System.Collections;


public class BackSpinBall : MonoBehaviour {
	private StageManager stageManager;

	public Vector3 effectPos = Vector3.zero;
	[Range(1,100)]
	public float backSpinAttack = 40;
	public float spinVelocity = 5000;
	public Vector2 spinPower = new Vector2(6.0f, -1.0f);
	public float spinTime = 1.0f;
	public float nonActiveTime = 0.2f;
	public GameObject effect;
	public SE_TAG rollingSE;

	private bool backSpinEnd = false;
	private bool shooted = false;
	private Vector2 shootDirection;

	private float shootedTime = 0.0f;

	void Awake()
	{
		stageManager = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();
	}

	void OnEnable()
	{
		stageManager.onPlayerShootEvent += onPlayerShoot;
	}

	void OnDisable()
	{
		stageManager.onPlayerShootEvent -= onPlayerShoot;
	}

	void Update()
	{
		if(shooted) { shootedTime += Time.deltaTime; }
	}

	/// <summary>
	/// shooted is never cleared, and backSpinEnd is never cleared, so the spin fires at most once
	/// per component.
	/// </summary>
	private void onPlayerShoot(GameObject ball, Vector2 shoot)
	{
		shootDirection = shoot;
		shooted = true;
	}

	private void OnCollisionEnter2D(Collision2D col)
	{
		collision(col);
	}

	void OnCollisionStay2D(Collision2D col)
	{
		collision(col);
	}

	private void collision(Collision2D col)
	{
		// The order matters: nothing happens before a shot, after the spin has already been used,
		// or during the grace time after the shot.
		if(!shooted) { return; }
		if(backSpinEnd) { return; }
		if(shootedTime < nonActiveTime) { return; }
		switch (col.gameObject.tag)
		{
		case "Block":
		case "Green":
		case "Ground":
		case "Ice":
		case "Sand":
		case "Enemy":
			backSpinEnd = true;
			MyCoroutine.start(backSpin());
			break;
		}
	}

	private IEnumerator backSpin()
	{
		// A Unity object compares equal to null once it is destroyed, and the ball may be
		// destroyed while the coroutine is waiting, so each resume is guarded.
		if(this == null) {
			yield break;
		}

		Ball ball = GetComponent<Ball>();
		ball.enableStopCheck = false;

		bool moveRight = false;
		if(shootDirection.x > 0) {
			moveRight = true;
		}

		rigidbody2D.isKinematic = true;
		// The collider shrinks by 5% for the spin.
		GetComponent<CircleCollider2D>().radius *= 0.95f;
		if(moveRight) {
			// The spin sign follows the horizontal direction of the shot.
			rigidbody2D.angularVelocity = spinVelocity;
		} else {
			rigidbody2D.angularVelocity = -spinVelocity;
		}

		if(rollingSE != SE_TAG.NONE) {
			AudioManager.Instance.playSE(rollingSE);
		}

		yield return new MyCoroutine.WaitForSeconds(spinTime);

		if(this == null) { yield break; }

		GameObject effectObj = null;
		if(effect != null)
		{
			effectObj = Instantiate(effect) as GameObject;
			if (moveRight)
			{
				effectObj.transform.position = this.gameObject.transform.position + effectPos;
				effectObj.transform.Rotate(new Vector3(0, 180.0f, 0));
			}
			else
			{
				effectObj.transform.position = this.gameObject.transform.position - effectPos;
				effectObj.transform.Rotate(new Vector3(0, 0, 0));
			}
		}
		// Waits one frame after spawning the effect before the ball is released.
		yield return 0;

		if(this == null) {
			yield break;
		}

		GetComponent<Ball>().attack = backSpinAttack;

		rigidbody2D.isKinematic = false;

		// Launches the ball back against the shot. With the defaults, a rightward shot gives a
		// velocity of (-6,-1).
		if(moveRight) {
			rigidbody2D.velocity = new Vector2(-spinPower.x, spinPower.y);
		} else {
			rigidbody2D.velocity = new Vector2(spinPower.x, spinPower.y);
		}

		ball.enableStopCheck = true;
	}
}

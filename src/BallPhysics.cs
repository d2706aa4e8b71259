/*
 * Applies custom damping to the ball and decides when it has stopped. Collisions that happen after
 * noActiveTime and are not nearly vertical walls scale velocity by a per-surface percentage, add
 * angular drag and count the contact. FixedUpdate clears the drag and the count after any physics
 * step without such a contact. Update asks BallGroundChecker to check the ground in two cases:
 * when the ball has hardly moved for more than 5 s, or when a long run of contacts happens at low
 * speed and low spin. The callback then freezes the ball and reports the stop to StageManager.
 * inGroundChecking blocks further checks until the callback runs.
 */
using UnityEngine;
using System;

public class BallPhysics : MonoBehaviour {
	private StageManager stageManager;
	private BallGroundChecker groundChecker;
	private Ball ball;

	[SerializeField]
	private float angularResitance = 0.05f;

	[SerializeField]
	private int sleepCollisionGroundCount = 100;

	[SerializeField]
	private float sleepVelocityUpperLimit = 0.3f;

	[SerializeField]
	private float sleepAngularVelocityUpperLimit = 50.0f;

	/// <summary>
	/// Percentages of velocity that are kept on each contact: 100 leaves the ball unchanged and 0
	/// stops it.
	/// </summary>
	[Serializable]
	[SerializeField]
	private class VelocityValue
	{
		[Range(0,100)]
		public float decVelocity = 100.0f;
		[Range(0,100)]
		public float decAngularVelocity = 100.0f;
	}

	[SerializeField]
	private VelocityValue ground;
	[SerializeField]
	private VelocityValue green;
	[SerializeField]
	private VelocityValue sand;
	[SerializeField]
	private VelocityValue water;
	[SerializeField]
	private VelocityValue ice;
	[SerializeField]
	private VelocityValue block;
	[SerializeField]
	private VelocityValue enemy;

	private float defaultAngularDrag;

	[SerializeField]
	private int collisionCount = 0;

	private Vector3 premovePos;

	[SerializeField]
	private float nomoveTime = 0.0f;

	[SerializeField]
	private float noActiveTime = 0.3f;

	private float deltaTime;
	private bool objHit = false;

	private bool inGroundChecking = false;

	void Awake()
	{
		stageManager = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();
		groundChecker = gameObject.GetComponent<BallGroundChecker>();
		ball = GetComponent<Ball>();
	}

	void OnEnable()
	{
		stageManager.onPlayerShootEvent += onPlayerShoot;
	}

	void OnDisable()
	{
		stageManager.onPlayerShootEvent -= onPlayerShoot;
	}
		
	void Start()
	{
		defaultAngularDrag = rigidbody2D.angularDrag;
	}

	void Update()
	{
		if (stageManager.isGamePause)
			return;

		if (inGroundChecking) { return; }

		// Time since the last shot, which onPlayerShoot resets. The time keeps counting even while
		// the stop check is disabled.
		deltaTime = Mathf.Clamp(deltaTime + Time.deltaTime, 0.0f, float.MaxValue);

		if (!ball.enableStopCheck) { return; }
		if (rigidbody2D.isKinematic) { return; }

		// premovePos is last frame's position, so this tests movement per frame. nomoveTime only
		// grows while every frame moves less than 0.1.
		if (Vector3.Distance(premovePos, transform.position) < 0.1f) {
			nomoveTime += Time.deltaTime;
			if (nomoveTime > 5.0f) {
				groundChecker.groundCheck(groundCheckEndCall);
				inGroundChecking = true;
				return;
			}
		} else {
			nomoveTime = 0.0f;
		}

		premovePos = transform.position;

		// This requires more than sleepCollisionGroundCount contact callbacks without a break, a
		// speed below the limit and a spin below the limit.
		if(collisionCount <= sleepCollisionGroundCount) { return; }
		if(rigidbody2D.velocity.magnitude >= sleepVelocityUpperLimit) { return; }
		if(Mathf.Abs(rigidbody2D.angularVelocity) >= sleepAngularVelocityUpperLimit) { return; }
		groundChecker.groundCheck(groundCheckEndCall);
		inGroundChecking = true;

	}

	/// <summary>
	/// If no ground is found, the ball stays dynamic and the next Update checks again.
	/// </summary>
	private void groundCheckEndCall(BallStoppedData data) {
		if (data != null) {
			rigidbody2D.isKinematic = true;
			stageManager.onPlayerStopped(gameObject, data.tag, data.point, data.normal);
		}
		inGroundChecking = false;
	}

	private void OnCollisionEnter2D(Collision2D col)
	{
		onCollision(col);
	}

	void OnCollisionStay2D(Collision2D col)
	{
		onCollision(col);
	}

	private void onCollision(Collision2D col) {

		if (deltaTime < noActiveTime) {
			return;
		}

		float threshold = 5.0f;
		float angle = collisionAngle(col);
		// The angle measures the contact normal's tilt away from up. A wall normal of (1,0) gives
		// 270, which becomes -90 and is skipped, so walls neither damp the ball nor count as
		// contacts.
		if((90 - threshold < angle && angle < 90 + threshold) || ((-90 - threshold) < angle && angle < (-90 + threshold))) { return; }
		upPhysicsCount(col);
		objHit = true;
	}

	private float collisionAngle(Collision2D col) {
		ContactPoint2D contact = col.contacts [0];
		Quaternion rotation = Quaternion.FromToRotation (Vector3.up, contact.normal);
		float degrees = rotation.eulerAngles.z;
		if(degrees > 180){
			degrees -= 360;
		}
		return degrees;
	}

	/// <summary>
	/// objHit is set by collision callbacks, so a step without a counted contact resets the counter
	/// and the drag.
	/// </summary>
	void FixedUpdate()
	{
		if (!objHit) {
			resetPhysicsCount();
		}
		objHit = false;
	}

	private void upPhysicsCount( Collision2D col )
	{
		// Kinematic bodies are left alone. Contacts still damp the ball while the stop check is
		// off, but they are not counted.
		if( !rigidbody2D.isKinematic ) {
			forceBallPhysics(col);
			if (ball.enableStopCheck) {
				++collisionCount;
			}
		}
	}

	public void resetPhysicsCount()
	{
		rigidbody2D.angularDrag = defaultAngularDrag;
		collisionCount = 0;
	}

	/// <summary>
	/// OnCollisionStay2D calls this on every stay callback, so the damping compounds. For example,
	/// a decVelocity of 90 applied 10 times keeps 0.9^10, about 35% of the speed. Hole, Gimmick and
	/// unknown tags keep the velocity but still add angular drag.
	/// </summary>
	private void forceBallPhysics(Collision2D col)
	{
		Vector2 beforeVelocity = rigidbody2D.velocity;
		float beforeAngularVelocity = rigidbody2D.angularVelocity;

		switch( col.gameObject.tag ) {
		case "Ground":
			beforeVelocity *= (ground.decVelocity / 100.0f);
			beforeAngularVelocity *= (ground.decAngularVelocity / 100.0f);
			break;
		case "Green":
			beforeVelocity *= (green.decVelocity / 100.0f);
			beforeAngularVelocity *= (green.decAngularVelocity / 100.0f);
			break;
		case "Sand":
			beforeVelocity *= (sand.decVelocity / 100.0f);
			beforeAngularVelocity *= (sand.decAngularVelocity / 100.0f);
			break;
		case "Water":
			beforeVelocity *= (water.decVelocity / 100.0f);
			beforeAngularVelocity *= (water.decAngularVelocity / 100.0f);
			break;
		case "Ice":
			beforeVelocity *= (ice.decVelocity / 100.0f);
			beforeAngularVelocity *= (ice.decAngularVelocity / 100.0f);
			break;
		case "Hole":
			break;
		case "Block":
			beforeVelocity *= (block.decVelocity / 100.0f);
			beforeAngularVelocity *= (block.decAngularVelocity / 100.0f);
			break;
		case "Gimmick":
			break;
		case "Enemy":
			beforeVelocity *= (enemy.decVelocity / 100.0f);
			beforeAngularVelocity *= (enemy.decAngularVelocity / 100.0f);
			break;
		default:
			break;
		}

		rigidbody2D.velocity = beforeVelocity;
		rigidbody2D.angularVelocity = beforeAngularVelocity;
		rigidbody2D.angularDrag += angularResitance;
	}

	/// <summary>
	/// Each shot restarts the grace timer and the no-movement tracking from the ball's current
	/// position.
	/// </summary>
	private void onPlayerShoot(GameObject ball, Vector2 shoot)
	{
		deltaTime = 0.0f;
		premovePos = transform.position;
		nomoveTime = 0.0f;
	}
}

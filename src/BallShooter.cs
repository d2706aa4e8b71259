/*
 * Turns a drag on the current ball into a slingshot shot. StageManager events drive it. Drag start
 * swaps the blinking touch-area marker for an arrow. Update then follows the pointer each frame
 * and publishes the clamped pull as currentLength and dragVec, which OrbitLine reads. Drag end
 * recomputes the pull from the release point and either launches the ball against it or asks
 * StageManager to cancel. A cancel brings the marker back at the ball BallsManager holds.
 */
using UnityEngine;

public class BallShooter : MonoBehaviour
{
	public float 		shootPower 	= 2.7f;
	public float 		maxLength 	= 3.5f;
	public float 		minLength 	= 0.5f;
	/// <summary>
	/// Multiplier on maxLength while the ball rests on sand: 3.5 * 0.5 gives a reach of 1.75 units.
	/// </summary>
	[SerializeField]float 		onSandDeforce = 0.5f; //砂の上での最大長の倍率

	[HideInInspector]public float 	currentLength;
	[HideInInspector]public Vector2 dragVec;

	[SerializeField]GameObject arrowPrefab;
	private Arrow arrow;

	[SerializeField]GameObject touchEreaDispPrefab;
	/// <summary>
	/// Static, so one marker is shared by every BallShooter, and createTouchEreaDisp builds a new
	/// one only while none exists.
	/// </summary>
	private static GameObject touchEreaDisp;

	bool 				isDragging;
	Vector2 			draggingPosition;

	StageManager 		stageManager;
	BallsManager		ballManager;

	private void Awake()
	{
		stageManager = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();
		// Both managers are components on the object tagged StageManager. They must be found here
		// because OnEnable, which Unity calls after Awake, subscribes to its events.
		ballManager = GameObject.FindGameObjectWithTag("StageManager").GetComponent<BallsManager>();
	}

	private void Start()
	{
		Ball ball = ballManager.getBall();
		createTouchEreaDisp(ball);
	}

	void OnEnable()
	{
		stageManager.onPlayerSpawnEvent += onPlayerSpawn;
		stageManager.onPlayerDragStartEvent += onPlayerDraggingStart;
		stageManager.onPlayerDraggingEvent += onPlayerDragging;
		stageManager.onPlayerDragEndEvent += onPlayerDraggingEnd;
		stageManager.onPlayerShootCancelEvent += onPlayerShootCancel;
	}

	void OnDisable()
	{
		stageManager.onPlayerSpawnEvent -= onPlayerSpawn;
		stageManager.onPlayerDragStartEvent -= onPlayerDraggingStart;
		stageManager.onPlayerDraggingEvent -= onPlayerDragging;
		stageManager.onPlayerDragEndEvent -= onPlayerDraggingEnd;
		stageManager.onPlayerShootCancelEvent -= onPlayerShootCancel;
	}

	void onPlayerSpawn(GameObject ball)
	{
	}

#region drag

	void onPlayerDraggingStart( GameObject ball )
	{
		// Repeated drag-start events during a drag are ignored, so at most one arrow exists at a
		// time.
		if( isDragging )
		{
			return;
		}
		// The marker is destroyed and a fresh arrow is created at the ball with a zero direction
		// until Update aims it.
		isDragging = true;

		//削除
		Destroy(touchEreaDisp);

		//矢印を生成
		GameObject obj = Instantiate(arrowPrefab, transform.position, Quaternion.identity) as GameObject;
		arrow = obj.GetComponent<Arrow>();
		arrow.directionOfArrow(Vector2.zero, false);

		currentLength = 0.0f;
		dragVec = Vector2.zero;
	}

	void onPlayerDragging( Vector2 draggingPos, Vector2 delta )
	{
	}

	void Update()
	{
		if( isDragging == false )
		{
			return;
		}

		Vector3 mouse = Input.mousePosition;
		Vector2 mouseWorld = Camera.main.ScreenToWorldPoint( mouse );
		// Pull vector from the ball to the pointer in world space; the shot goes the opposite way.
		Vector2 vec = new Vector2( mouseWorld.x - transform.position.x, mouseWorld.y - transform.position.y );
		float maxLen = maxLength;
		if(ballManager.groundType == BallsManager.GroundType.SAND)
		{
			maxLen *= onSandDeforce;
		}
		// A 5-unit pull becomes 3.5, or 1.75 on sand, so the arrow never shows more than the
		// reach.
		vec = Vector2.ClampMagnitude( vec,maxLen );

		// The arrow points along the shot and is flagged only while the pull exceeds minLength,
		// the same test drag end uses to choose between shooting and cancelling.
		arrow.directionOfArrow(-vec, (vec.magnitude > minLength));

		//タッチしている方を向く
		Vector3 scale = transform.gameObject.transform.localScale;
		//左向きの場合
		if(scale.x > 0){
			//タッチしている方にスケールを変更
			if(mouseWorld.x > transform.gameObject.transform.position.x){
				// A positive x scale counts as facing left, so the sprite flips when the pointer
				// lies to its right; the branch below mirrors this for the other side.
				transform.gameObject.transform.localScale= new Vector3(-scale.x, scale.y, scale.z);
			}
		}
		//右向きの場合
		else if(scale.x < 0){
			//タッチしている方にスケールを変更
			if(mouseWorld.x < transform.gameObject.transform.position.x){
				transform.gameObject.transform.localScale= new Vector3(-scale.x, scale.y, scale.z);
				
			}
		}

		currentLength = vec.magnitude;
		dragVec = vec;
	}

	void onPlayerDraggingEnd( Vector2 p )
	{
		if( isDragging == false )
		{
			return;
		}
		isDragging = false;
		//矢印を削除
		if(arrow != null){
			Destroy(arrow.gameObject);
		}
		arrow = null;
		
		currentLength = 0.0f;
		// Cleared before launching, so OrbitLine sees a length under minLength and hides its
		// preview.
		dragVec = Vector2.zero;


		//タッチ位置
		Vector2 mouseWorld = Camera.main.ScreenToWorldPoint( p );
		// World position, as in Update, so the shot matches the arrow wherever the ball's parent sits.
		Vector2 vec = new Vector2( mouseWorld.x - transform.position.x, mouseWorld.y - transform.position.y );
		float maxLen = maxLength;
		if(ballManager.groundType == BallsManager.GroundType.SAND)
		{
			maxLen *= onSandDeforce;
		}
		vec = Vector2.ClampMagnitude( vec,maxLen );

		// 発射
		if( vec.magnitude > minLength )
		{
			// Launch velocity is the clamped pull times shootPower, reversed, so a full 3.5 pull
			// gives a speed of 9.45.
			Vector2 shoot = -vec * shootPower;
			rigidbody2D.velocity = shoot;
			rigidbody2D.isKinematic = false;

			CircleCollider2D col = gameObject.GetComponent<CircleCollider2D>();
			// Each shot sets the collider radius to 90% of its current value, then switches the
			// collider off and on again.
			col.radius = col.radius * 0.9f;
			col.enabled = false;
			col.enabled = true;

			stageManager.onPlayerShoot( gameObject, shoot );
		}
		else
		{
			// A pull of minLength or less launches nothing.
			stageManager.onPlayerShootCancel();
		}
	}

	//ボールを持たせない
	void onPlayerShootCancel()
	{
		isDragging = false;
		
		//矢印を削除
		if(arrow != null){
			Destroy(arrow.gameObject);
		}
		arrow = null;
		
		currentLength = 0.0f;
		
		Ball ball = ballManager.getBall();
		createTouchEreaDisp(ball);
	}

	private void createTouchEreaDisp(Ball ball){
		// Spawns at the ball but is parented to the ball's parent, so it does not follow the
		// ball's own transform.
		if(touchEreaDisp == null)
		{
			touchEreaDisp = Instantiate( touchEreaDispPrefab, ball.transform.position, Quaternion.identity) as GameObject;
			touchEreaDisp.transform.parent = ball.transform.parent;
		}
	}
#endregion

	void OnDrawGizmos()
	{

		Gizmos.color = Color.white;
		// The white circle shows the full reach and the red one the dead zone; the sand reduction
		// is not drawn.
		Gizmos.DrawWireSphere(transform.position, maxLength);
		
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(transform.position, minLength);
		
		Gizmos.color = Color.white;
	}
}

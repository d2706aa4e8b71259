/*
 * Makes a shot ball explode once, either when the player touches the screen while it flies or when
 * it hits terrain or an enemy. Both triggers wait for the shot event and nonActiveTime of unpaused
 * flight. Both set bomberEnd before starting the bomber coroutine, so later triggers are ignored.
 * The coroutine flashes the ball, then pushes and damages objects on the Enemy and Block layers
 * within bomberRadius. If the blast happened mid-air, it resumes the flight at reduced speed.
 */
using UnityEngine;
using System.Collections;

public class BomberBall : MonoBehaviour {

	StageManager	stageManager;

	public Sprite	bomberAfterSprite;

	public float	nonActiveTime = 0.1f;
	[Label("爆発吹き飛ばし力")]
	public float 	bomberFocePower = 800.0f;
	[Label ("爆発ダメージ量")]
	public float	bomberAttackPower = 100.0f;
	[Label ("爆発半径")]
	public float 	bomberRadius = 3.0f;

	[Label ("点滅回数")]
	private int 	colorFlashCount = 2;
	[Label ("点滅時間sec")]
	public float 	colorFlashTimeSecond = 0.1f;

	[Label ("爆発後の移動速度%")]
	public float 	bomberSlowDown = 0.2f;

	public GameObject	effect;

	bool	shooted = false;
	/// <summary>
	/// Counts only unpaused time since the shot and is compared against nonActiveTime.
	/// </summary>
	float	shootedTime = 0.0f;
	bool	bomberEnd = false;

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
		shooted = true;
	}

	void onTouchDown ( Vector2 pos )
	{
		if (!shooted) {
			return ;
		}
		if (bomberEnd) {
			return;
		}
		if (shootedTime < nonActiveTime) {
			return ;
		}
		// A touch does nothing while the body is kinematic.
		if (rigidbody2D.isKinematic) {
			return ;
		}
		bomberEnd = true;
		//爆発開始フラグ
		MyCoroutine.start( bomber(true));
		
	}

	void OnCollisionEnter2D( Collision2D col )
	{
		collision( col );
	}
	void OnCollisionStay2D( Collision2D col )
	{
		collision( col );
	}

	void collision( Collision2D col )
	{
		if (!shooted) {
			return ;
		}
		if (bomberEnd) {
			return;
		}
		if (shootedTime < nonActiveTime) {
			return ;
		}

		string tag = col.gameObject.tag;

		switch ( tag ) {
		//地形にあたったら爆発
		case "Block":
		case "Green":
		case "Ground":
		case "Ice":
		case "Sand":
		case "Enemy":
			//爆発開始フラグ
			bomberEnd = true;
			// Contact explosions leave the body under physics; only a touch explosion freezes it.
			MyCoroutine.start( bomber(false));
			break;
		}

	}

	IEnumerator bomber(bool onSky)
	{
		if (this == null) {
			yield break;
		}

		Ball ball = GetComponent<Ball>();
		// Stop checks stay off for the whole blast and are turned back on at its end.
		ball.enableStopCheck = false;

		Vector2 vel = Vector2.zero;
		float angular = 0.0f;

		if (onSky) {
			vel = rigidbody2D.velocity;
			angular = rigidbody2D.angularVelocity;
			// Mid-air, the velocity and spin are saved and the body is frozen, so the ball hangs
			// in place while flashing.
			rigidbody2D.isKinematic = true;
		}

		transform.FindChild("Fire").gameObject.SetActive(true);

		SpriteRenderer render = gameObject.GetComponent<SpriteRenderer>();
		Color def = render.color;
		Color red = new Color(1.0f, 0.0f, 0.0f, def.a);

		//点滅 + 次第に間隔を短く
		for (int i = 0; i < colorFlashCount; i++) {
			render.color = red;
			yield return new MyCoroutine.WaitForSeconds (colorFlashTimeSecond);
			// Unity's null test turns true once the component is destroyed, so the coroutine ends
			// if the ball vanishes during a wait.
			if (this == null) {
				yield break;
			}
			render.color = def;
			yield return new MyCoroutine.WaitForSeconds (colorFlashTimeSecond);
			if (this == null) {
				yield break;
			}
			// Each cycle is shorter: 0.1 s red and 0.1 s normal, then 0.07 s and 0.07 s, about
			// 0.34 s for two cycles. The field itself is changed.
			colorFlashTimeSecond *= 0.7f;
		}

		transform.FindChild("Fire").gameObject.SetActive(false);
		if (	bomberAfterSprite != null) {	
			render.sprite = bomberAfterSprite;
		}


		//--------吹き飛ばし処理-------
		//hit判定(爆発範囲)
		int mask = (1 << LayerName.EnemyLayer | 1 << LayerName.BlockLayer);
		
		Collider2D[] hits = Physics2D.OverlapCircleAll ((Vector2)gameObject.transform.position, bomberRadius, mask);
		
		//重複したオブジェクトは不可
		ArrayList hitobj = new ArrayList ();
		foreach (Collider2D hit in hits) {
			GameObject obj = hit.gameObject;
			
			if (obj == null) {
				continue;
			}
			
			// An object with several colliders in range is handled once.
			if (hitobj.Contains (obj)) {
				continue;
			}
			hitobj.Add (obj);

			//距離
			float distance = Vector2.Distance (transform.position, obj.transform.position);

			float angle = MathMy.AngleVecToVecRad (transform.position, obj.transform.position);
			// Falls off linearly to zero at the radius, e.g. at 1.5 of 3 units the push is 800 *
			// 0.5 = 400; an object whose centre lies past the radius gets none.
			float forcePower = bomberFocePower * Mathf.Max(0f, 1-  distance / bomberRadius);
			Vector2 addFoce = new Vector2 (Mathf.Cos (angle) * forcePower, Mathf.Sin (angle) * forcePower);
			
			//力を加える
			Rigidbody2D rigidBody = obj.rigidbody2D;
			// Each hit object on these layers is expected to carry a Rigidbody2D and a
			// BreakObject.
			rigidBody.AddForce (addFoce);
			
			//ダメージ量
			float attackPower = bomberAttackPower * Mathf.Max(0f, 1- distance / bomberRadius);
		
			// Damage uses the same falloff as the push, e.g. 100 * 0.5 = 50 at half the radius.
			BreakObject breakObject = obj.GetComponent (typeof(BreakObject)) as BreakObject;
			breakObject.addDamage (attackPower);

		}


		if (effect != null) {
			Instantiate (effect, gameObject.transform.position, Quaternion.identity);
		}

		if (onSky) {
			rigidbody2D.isKinematic = false;
			// Flight resumes at bomberSlowDown of the saved motion, e.g. a velocity of (10, 0)
			// becomes (2, 0).
			rigidbody2D.velocity = vel * bomberSlowDown;
			rigidbody2D.angularVelocity = angular * bomberSlowDown;
		}

		ball.enableStopCheck = true;

	}
}

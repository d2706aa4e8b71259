/*
 * Drives the ball's face, sounds and effects. Update runs two independent timers: one cycles the
 * eyes between the default and wink sprites, the other cycles the lip between default and open.
 * Drag-start and shot-cancel events from StageManager override the eyes. Collisions faster than
 * the configured thresholds spawn a bounce effect, play an impact sound and show the impact face.
 * initialize parks the ball and reports the spawn, and ballLost spawns the lost effect. The public
 * attack and enableStopCheck fields are also written and read by BackSpinBall and BallPhysics.
 */
using UnityEngine;

public class Ball : MonoBehaviour {
	private StageManager stageMng;

	[Heading("基本設定")]
	public string __hoge;
	[Label("種類")]
	public BALL_TYPE type;

	[Heading("エフェクト設定")]
	public string __hoge2;
	[SerializeField, Label("タッチ時SE")]
	private SE_TAG toucheSE;
	[SerializeField, Label("発射時SE")]
	private SE_TAG shootSE;
	[SerializeField, Label("バウンドエフェクト")]
	private GameObject boundEffectPrefab;
	[SerializeField, Label("衝突エフェクト")]
	private SE_TAG impactSE;
	[SerializeField, Label("消滅エフェクト")]
	private GameObject ballLostEffectPrefab;

	[Heading("目スプライト設定")]
	public string __hoge3;
	[SerializeField, Label("通常時の目スプライト")]
	private Sprite defaultFace;
	[SerializeField, Label("まばたき目スプライト")]
	private Sprite winkFace;
	[SerializeField, Label("ドラッグ中目スプライト")]
	private Sprite draggingFace;
	[SerializeField, Label("衝突時目スプライト")]
	private Sprite impactFace;
	private SpriteRenderer eyesRender;
	private float eyesTimeCount = 0.0f;

	[Heading("口スプライト設定")]
	public string __hoge4;
	[SerializeField, Label("通常時の口スプライト")]
	private Sprite defaultLip;
	[SerializeField, Label("開いた口スプライト")]
	private Sprite openLip;
	private SpriteRenderer lipRender;
	private float lipTimeCount = 0.0f;

	/// <summary>
	/// Update only advances Wait and Wink. Dragging and Impact stay until a drag-start or
	/// shot-cancel event changes them.
	/// </summary>
	private enum BallEyesEnum {
		Wait,
		Wink,
		Dragging,
		Impact,
	}
	private BallEyesEnum ballEyes = BallEyesEnum.Wait;

	private enum BallLipEnum {
		Wait,
		Open,
	}
	private BallLipEnum ballLip = BallLipEnum.Wait;



	/// <summary>
	/// BackSpinBall overwrites this value after its spin.
	/// </summary>
	[Label("攻撃力")]
	public float attack = 1.0f;

	[SerializeField, Label("バウンドエフェクト速度閾値")]
	private float boundEffectEmitSpeed = 0.6f;

	[SerializeField, Label("衝突エフェクト速度閾値")]
	private float impactSESpeed = 3.0f;


	/// <summary>
	/// BackSpinBall turns this off during the spin, which pauses BallPhysics stop detection and
	/// collision counting.
	/// </summary>
	[HideInInspector]
	public bool enableStopCheck = true;


	[SerializeField, Label("まばたき間隔sec")]
	private float winkInterval = 2.0f;
	[SerializeField, Label("まばたき時間sec")]
	private float winkTime = 0.2f;
	[SerializeField, Label("口開く間隔sec")]
	private float lipOpenInterval = 2.0f;
	[SerializeField, Label("口開く時間sec")]
	private float lipOpenTime = 0.2f;

	/// <summary>
	/// Other components subscribe to stageMng in OnEnable, so the StageManager lookup has to happen
	/// here first. The ball needs children named Eyes and Lip.
	/// </summary>
	void Awake()
	{
		stageMng = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();
		eyesRender = transform.FindChild("Eyes").GetComponent<SpriteRenderer>();
		lipRender = transform.FindChild("Lip").GetComponent<SpriteRenderer>();
	}

	void Update()
	{
		if(ballEyes == BallEyesEnum.Wait) {
			eyesTimeCount += Time.deltaTime;
			// The wait phase lasts the interval plus the wink time. With the defaults the ball
			// winks after 2.2 s and the wink lasts 0.2 s.
			if(eyesTimeCount > winkInterval + winkTime) {
				eyesTimeCount = 0.0f;
				ballEyes = BallEyesEnum.Wink;
				eyesRender.sprite = winkFace;
			}
		} else if (ballEyes == BallEyesEnum.Wink) {
			eyesTimeCount += Time.deltaTime;
			if(eyesTimeCount > winkTime) {
				eyesTimeCount = 0.0f;
				ballEyes = BallEyesEnum.Wait;
				eyesRender.sprite = defaultFace;
			}
		}

		if(ballLip == BallLipEnum.Wait) {
			lipTimeCount += Time.deltaTime;
			// The lip runs on its own timer with the same two-phase scheme, so it is not
			// synchronised with the eyes.
			if(lipTimeCount > lipOpenInterval + lipOpenTime) {
				lipTimeCount = 0.0f;
				ballLip = BallLipEnum.Open;
				lipRender.sprite = openLip;
			}
		} else if (ballLip == BallLipEnum.Open) {
			lipTimeCount += Time.deltaTime;
			if(lipTimeCount > lipOpenTime) {
				lipTimeCount = 0.0f;
				ballLip = BallLipEnum.Wait;
				lipRender.sprite = defaultLip;
			}
		}
	}

	/// <summary>
	/// Handlers are added here and removed in OnDisable, so a disabled ball ignores player events.
	/// </summary>
	void OnEnable()
	{
		stageMng.onPlayerShootEvent += onPlayerShoot;
		stageMng.onPlayerDragStartEvent += onPlayerDragStart;
		stageMng.onPlayerShootCancelEvent += onPlayerShootCancel;
	}

	void OnDisable()
	{
		stageMng.onPlayerShootEvent -= onPlayerShoot;
		stageMng.onPlayerDragStartEvent -= onPlayerDragStart;
		stageMng.onPlayerShootCancelEvent -= onPlayerShootCancel;
	}

	private void onPlayerShoot(GameObject player, Vector2 vec)
	{
		AudioManager.Instance.playSE(shootSE);
	}

	private void onPlayerDragStart(GameObject player)
	{
		AudioManager.Instance.playSE(toucheSE);

		eyesRender.sprite = draggingFace;
		ballEyes = BallEyesEnum.Dragging;
	}

	private void onPlayerShootCancel()
	{
		eyesRender.sprite = defaultFace;
		ballEyes = BallEyesEnum.Wait;
	}

	private void OnCollisionEnter2D(Collision2D col)
	{
		float velocity = gameObject.rigidbody2D.velocity.magnitude;
		// The effect is parented to the ball's parent rather than the ball, so it does not follow
		// the ball.
		if (boundEffectPrefab != null && velocity > boundEffectEmitSpeed)
		{
			GameObject obj = Instantiate(boundEffectPrefab, gameObject.transform.position, Quaternion.identity) as GameObject;
			obj.transform.parent = gameObject.transform.parent;
		}

		if (velocity > impactSESpeed) {

			if (impactSE != SE_TAG.NONE) {
				AudioManager.Instance.playSE(impactSE);
			}
			// Entering Impact also resets the eye timer, so the eyes start a fresh wait once they
			// are returned to Wait.
			if(ballEyes != BallEyesEnum.Impact) {
				eyesRender.sprite = impactFace;
				ballEyes = BallEyesEnum.Impact;
				eyesTimeCount = 0.0f;
			}
		}
	}

	/// <summary>
	/// Making the body kinematic and clearing its motion keeps the ball fixed at the given pose
	/// until it is shot. The spawn is then reported to the stage manager.
	/// </summary>
	public void initialize(Vector2 pos, Vector3 rot)
	{
		transform.position = pos;
		transform.localRotation = Quaternion.Euler(rot);
		rigidbody2D.velocity = Vector2.zero;
		rigidbody2D.angularVelocity = 0.0f;
		rigidbody2D.isKinematic = true;

		stageMng.onPlayerSpawn(this.gameObject);	
	}

	public void ballLost()
	{
		if (ballLostEffectPrefab != null)
		{
			GameObject obj = Instantiate(ballLostEffectPrefab, gameObject.transform.position, Quaternion.identity) as GameObject;
			obj.transform.parent = gameObject.transform.parent;
		}
	}
}

/*
 * Applies a distance-weighted velocity change to a ball tagged Player inside a circular trigger,
 * and periodically spawns expanding effect children. Trigger callbacks only record the ball;
 * FixedUpdate applies the force once and then clears the reference, so force is applied only on
 * steps after a callback has recorded the ball again. Start sizes the circle collider from
 * powerRadius, which also bounds the force falloff and the effect size. Both update loops do
 * nothing while the stage manager reports a pause.
 */
using UnityEngine;

public class Magnet : MonoBehaviour
{
    // 触れているボール
    GameObject ball;

    // エフェクト
    [SerializeField]
    [Label("エフェクト")]
    private GameObject magnaetParts;
    // エフェクト間隔
    float deltaTime;

    // ゲーム管理
    StageManager stageManager;

    [Label("効果範囲")]
    public float powerRadius = 1.3f;
    [Label("強さ")]
    public float power = 1.2f;

    [SerializeField]
    [Label("エフェクト生成間隔")]
    private float createEffectTime = 0.5f;
    [Label("エフェクト速度(強さ*X)")]
    [SerializeField]
    private float effectSpeed = 0.3f;
    [SerializeField]
    [Label("エフェクト初期アルファ")]
    private float effectAlpha = 1f;
    [SerializeField]
    [Label("エフェクト削除サイズ％")]
    private float destroyPer = 0.99f;

    void Awake()
    {
        // Needs an object tagged StageManager to exist at Awake; both update loops read its pause
        // flag.
        stageManager = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();
    }

    void Start()
    {
        CircleCollider2D col = this.GetComponent<CircleCollider2D>();
        col.radius = powerRadius;
    }

    void Update()
    {
        if( stageManager.isGamePause){
            return;
        }
        deltaTime += Time.deltaTime;
        // One effect per createEffectTime seconds; the timer resets to zero instead of
        // subtracting, so leftover time is dropped.
        if( deltaTime >= createEffectTime){
            deltaTime = 0;

            GameObject obj = Instantiate(magnaetParts, this.transform.position, Quaternion.identity) as GameObject;
            obj.transform.parent = this.gameObject.transform;
            // Effects grow toward powerRadius at a speed scaled by power, 0.3 * 1.2 = 0.36 with
            // the defaults.
            obj.GetComponent<MagnetParts>().initialize(powerRadius, effectSpeed * power, effectAlpha, destroyPer);
        }
    }

    void OnTriggerEnter2D(Collider2D col) {
        onTrigger(col);
    }

    void OnTriggerStay2D(Collider2D col) {
        onTrigger(col);
    }

    void OnTriggerExit2D(Collider2D col) {
        onTrigger(col);
    }

    private void onTrigger(Collider2D col)
    {
        if (col.gameObject.tag == "Player") {
            // Kinematic balls are never recorded, so a ball that is stuck receives no force.
            if( ! col.gameObject.rigidbody2D.isKinematic){
                ball = col.gameObject;
            }
        }
    }

	void FixedUpdate ()
	{
        if (stageManager.isGamePause) {
            return;
        }

        if (ball != null) {
            // ボールが移動してない場合は終了
            if( ! ball.GetComponent<Ball>().enableStopCheck){
                return;
            }
            if (!ball.rigidbody2D.isKinematic) {
                // 距離
                float len = Vector2.Distance(this.gameObject.transform.position, ball.transform.position);
                // 強さ
                float gap = (1.0f - len / powerRadius);
                if (gap > 0) {
                    float rad = MathMy.AngleVecToVecRad(this.gameObject.transform.position, ball.transform.position);
                    Vector2 vec = new Vector2(Mathf.Cos(rad) * gap * power, Mathf.Sin(rad) * gap * power); 
                    ball.rigidbody2D.velocity += vec;
                }
            }
            ball = null;
        }
	}

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        // Shows the force radius in the Scene view.
        Gizmos.DrawWireSphere(transform.position, powerRadius);
        Gizmos.color = Color.white;
    }

}

/*
 * Watches a fixed rectangle around the hole on each physics step. When a Player object first
 * appears in it, the ball moves to the TOUCH_AREA layer, this object's polygon collider is
 * switched on, and the ball's velocity is slowed and pushed along the hole's facing. When the area
 * is later found empty, the PLAYER layer is restored and the collider is switched off again.
 * holeIn is called by HoleInCheck on a child object; it hides the ball, spawns an effect and
 * reports to the stage manager, at most once per hole. appearance replays the child flag's scale
 * tween.
 */
using UnityEngine;

public class Hole : MonoBehaviour
{
    /// <summary>
    /// Found by tag in Awake; while its isGamePause is set, FixedUpdate does nothing.
    /// </summary>
    private StageManager stageMng;
    /// <summary>
    /// Disabled in Awake and enabled only while a ball is held in ballIn, so the hole shape
    /// collides only with a ball that is inside the area.
    /// </summary>
    private PolygonCollider2D polyCol;

    // 穴に入った時の演出
    [SerializeField]
    private GameObject effectPrefab = null;

    /// <summary>
    /// 穴に入ったボール
    /// </summary>
    private GameObject ballIn = null;

    // HoleInCheck.csよりのコピー
    private Vector2 leftBottom;
    /// <summary>
    /// Both corners are computed once in Start, so moving the hole afterwards is not reflected in
    /// the check.
    /// </summary>
    private Vector2 rightTop;

	/// <summary>
	/// Set by holeIn so that later calls return at once; this class never resets it.
	/// </summary>
	private bool onHoleIn = false;

    /// <summary>
    /// Size of the push velocity added on entry, from 0 to 5.
    /// </summary>
    [SerializeField]
    [Range(0.0f, 5.0f)]
    private float holeIhale = 1.0f;
    /// <summary>
    /// Fraction of the entry velocity the ball keeps; 0.8 keeps 80 percent.
    /// </summary>
    [SerializeField]
    [Range(0.0f, 1.0f)]
    private float slowdownPower = 0.8f;

    private void Awake()
    {
        stageMng = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();
        polyCol = GetComponent<PolygonCollider2D>();
        // Starts disabled so the hole shape does not block balls until one is inside the area.
        polyCol.enabled = false;
    }

    // Use this for initialization
    private void Start()
    {
        // Box2Dを取得
        BoxCollider2D col = gameObject.GetComponent<BoxCollider2D>();

        // 現在の座標情報を入手して、矩形範囲情報に変更
        Vector3 thisPos = gameObject.transform.position;
        // Each corner is position plus collider center plus or minus half the size. For example,
        // position (10, 0), center (0, 1) and size (2, 2) give corners (9, 0) and (11, 2).
        // Rotation and scale are not taken into account.
        leftBottom = new Vector2(thisPos.x + col.center.x - col.size.x * 0.5f,
            thisPos.y + col.center.y - col.size.y * 0.5f);
        rightTop = new Vector2(thisPos.x + col.center.x + col.size.x * 0.5f,
            thisPos.y + col.center.y + col.size.y * 0.5f);
    }

    private void FixedUpdate()
    {
        if (stageMng.isGamePause)
        {
            return;
        }

        // ボールのレイヤーだけ
        int layerMask = (1 << LayerName.PlayerLayer) | (1 << LayerName.CheckHoleLayer) | (1 << LayerName.IgnoreLayer);

        // OverlapArea returns one collider on the masked layers, so only a single object is
        // examined on each step.
        Collider2D inBall = Physics2D.OverlapArea(leftBottom, rightTop, layerMask);
        // 取得した物体が穴の範囲内のプレイヤーか
        if (inBall != null && inBall.gameObject.tag != "Player")
        {
            // A non-Player object in the area skips both the entry and exit handling on this step.
            Debug.LogError("HoleIn Unknown Object " + inBall.gameObject.name);
            return;
        }

        // 入り判定が見つかったら
        if (inBall != null && ballIn == null)
        {
            // Entry: the layer switch, enabling the hole shape and the collider reset below all
            // happen on this single step.
            ballIn = inBall.gameObject;
            Debug.Log("holeErea In " + ballIn.name);

            // みんなが持っているレイヤーにいれて押し出し処理をさける
            // レイヤーバグとか不具合が起こるかもしれないから穴属性も持っておきましょー
            ballIn.layer = (int)LAYER.TOUCH_AREA;

            // このオブジェクトのもあたり判定をつける
            polyCol.enabled = true;

            // リジッドボディ再初期化
            CircleCollider2D ballCol = ballIn.GetComponent<CircleCollider2D>();
            // Toggling the collider off and on after the layer change re-initialises it under the
            // new layer, as the existing comment says.
            ballCol.enabled = false;
            ballCol.enabled = true;

            // 吸い込み処理

            Vector3 euler = gameObject.transform.rotation.eulerAngles;
            // The z rotation minus 90 degrees gives the push direction. At rotation 0 the angle is
            // -90 degrees, so holeVelocity is (0, -holeIhale), straight down.
            float ang = (euler.z - 90.0f) * Mathf.Deg2Rad;

            Vector2 holeVelocity = new Vector2(Mathf.Cos(ang) * holeIhale, Mathf.Sin(ang) * holeIhale);
            Vector2 currentVecocity = ballIn.gameObject.rigidbody2D.velocity;
            // With slowdownPower 0.8 and holeIhale 1 at rotation 0, an entry velocity of (5, 0)
            // becomes (4, 0) + (0, -1) = (4, -1).
            ballIn.gameObject.rigidbody2D.velocity = new Vector2(currentVecocity.x * slowdownPower, currentVecocity.y * slowdownPower) + holeVelocity;
        }

        // 抜けているとき
        if (inBall == null && ballIn != null)
        {
            // Exit: restores the PLAYER layer, hides the hole shape, resets the collider and
            // clears ballIn so the next entry is handled again.
            Debug.Log("holeErea Out");
            ballIn.layer = (int)LAYER.PLAYER;
            polyCol.enabled = false;

            // リジッドボディ再初期化
            CircleCollider2D ballCol = ballIn.GetComponent<CircleCollider2D>();
            ballCol.enabled = false;
            ballCol.enabled = true;

            ballIn = null;
        }
    }

    /// <summary>
    /// Restarts the TweenScale on the child named Flag from its beginning; that child and its tween
    /// must exist, while the Hole Appearance child is optional.
    /// </summary>
    public void appearance()
    {
        // 子供にアニメーションするTweenScalerがいるはず
        GameObject flag = transform.FindChild("Flag").gameObject;

        TweenScale tween = flag.GetComponent<TweenScale>();
        tween.enabled = true;

        // 再生し直す
        tween.ResetToBeginning();

        // 子供にHole Appearance（円アニメーション）
        Transform fx = transform.FindChild("Hole Appearance");
        if (fx != null)
        {
            fx.gameObject.SetActive(true);
        }
    }

    public void holeIn(GameObject ball)
    {
		// 既に終了状態なら処理を行う必要はない
		if (onHoleIn)
		{
			return;
		}

        // The ball is deactivated before the effect spawns and before the stage manager receives
        // it.
        ball.SetActive(false);
        if (effectPrefab != null)
        {
            // 穴に入った演出
            Instantiate(effectPrefab,
                gameObject.transform.position,
                gameObject.transform.localRotation);
        }

        // マネージャにメッセージ送信して消して残数計算と全消し確認
        stageMng.onPlayerHoleIn(ball);
        ball = null;

		onHoleIn = true;
    }
}

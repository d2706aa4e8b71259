/*
 * A rotated trigger zone that adds a constant velocity to a ball tagged Player along its own z
 * rotation, and draws drifting wind sprites across its box. Start caches the direction and
 * collider size, so later rotation is not picked up. While unpaused, Update spawns a WindParts
 * child at the left edge every createTime seconds and moves every child each frame; trigger
 * callbacks record the ball, and FixedUpdate applies the push once and clears it.
 */
using UnityEngine;

public class Wind : MonoBehaviour {
    private StageManager stageManager;
    // ボール
    GameObject ball;
    [SerializeField]
    private GameObject windParts;

    // ベクトル
    float sinPow;
    float cosPow;

    // 効き具合
    public float power = 1.0f;

    float deltaTime;
    [SerializeField]
    private float createTime = 1.0f;

    [SerializeField]
    private float alpha = 0.5f;
    [SerializeField]
    private float animSpeedFact = 10;

    Vector2 colSize;

    void Awake(){
    	stageManager = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();
        // The zone's own sprite is hidden; only the spawned parts are drawn.
        this.GetComponent<SpriteRenderer>().enabled = false;
    }

	/// ベクトル計算
	void Start () {
        float rotate = this.gameObject.transform.rotation.eulerAngles.z;
        sinPow = Mathf.Sin(rotate * Mathf.Deg2Rad);
        cosPow = Mathf.Cos(rotate * Mathf.Deg2Rad);

        colSize = this.GetComponent<BoxCollider2D>().size;
	}
	
	void Update () {
        if (!stageManager.isGamePause) {
            deltaTime += Time.deltaTime;
            if (deltaTime > createTime) {
                deltaTime = 0;
                Vector3 scale = transform.localScale;

                GameObject createObj = Instantiate(windParts) as GameObject;
                createObj.transform.parent = this.transform;
                float y = Random.Range( -colSize.y*0.5f, colSize.y*0.5f);
                createObj.transform.localPosition = new Vector3(-colSize.x*0.5f, y, 0);
                // Inverse scale cancels the zone's scale so parts keep their size; a zone scaled 2
                // by 4 gives children 0.5 by 0.25.
                createObj.transform.localScale = new Vector3(1.0f/scale.x, 1.0f/scale.y, 0);
                createObj.transform.localRotation = Quaternion.identity;
                WindParts parts = createObj.GetComponent<WindParts>();
                float speed = power * animSpeedFact;
                // Parts travel from minus to plus half the collider width; with power 1 and factor
                // 10 they move 10 local units per frame.
                parts.initialize(speed, colSize.x * 0.5f, alpha);
            }
            foreach (Transform child in transform) {
                WindParts childParts = child.GetComponent<WindParts>();
                childParts.move();
            }
        }
	}

	/// スケール変更反映するために、FixedUpdateにいれておく
	void FixedUpdate(){
		if (ball != null){
            // ボールが移動してない場合は終了
            if( ! ball.GetComponent<Ball>().enableStopCheck){
                // Returning before the clear keeps the ball recorded for the next step.
                return;
            }
			if(ball.rigidbody2D.isKinematic){
				return;
			}

			// With rotation 90 degrees and power 1, each step adds (0, 1) to the ball's velocity.
			Vector2 vec = new Vector2(cosPow*power, sinPow*power);
			ball.rigidbody2D.velocity += vec;

			ball = null;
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
            ball = col.gameObject;
		}
	}

}

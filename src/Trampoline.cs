/*
 * Drives a spring trampoline as a state machine in step: 0 at rest, 1 sinking under the spring
 * joint, 2 held still, 3 returning. A Player entering the trigger enables the joint and starts
 * step 1; after boundTime seconds Update disables the joint and freezes the head, and a fast
 * enough hit in step 2 restarts the sink. A player spawn sends any non-rest state to step 3, where
 * the head slides back by reverseSpeed per frame. Each unpaused frame stretches the spring sprite
 * to the head's offset, and both update loops zero the head's local x and z.
 */
using UnityEngine;


public class Trampoline : MonoBehaviour
{
	// 音源
	[Label("効果音")]
	[SerializeField]
    private SE_TAG trampolineSE;


    StageManager stageManager;
    SpringJoint2D joint;
    // headの初期座標
    float startY;
    // ボール載せる台
    GameObject head;
    // ばね下の台
    GameObject spring;

    /// head移動範囲
    [Label("強さ")]
    public float power = 3;
    /// 早さ
    [SerializeField]
    [Label("元に戻る速度")]
    private float reverseSpeed = 0.1f;
	/// 画像高さ
    float springImgHeight;

	/// 跳ね返る最小値
	[Label("リバウンド開始する力閾値")]
	[SerializeField]
	private float reboundMinFoce = 0.3f;
	/// 跳ね返るフラグ
	private float boundTime = 1;

	/// 0:正常位置 1:沈み込み中 2:沈み込み中の弱跳ね返り 3:戻り中
	/// step2はスルーされるとrigidbodyくっつくので
	/// その回避

	private int step;
	/// ディレイ
	private float deltaTime;

    void Awake()
    {
        stageManager = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();
        joint = GetComponent<SpringJoint2D>();
        head = transform.FindChild("Head").gameObject;
        startY = head.transform.localPosition.y;
        spring = transform.FindChild("Spring").gameObject;
        // Sprite height in pixels; Update converts it at 0.01 units per pixel.
        springImgHeight = spring.GetComponent<SpriteRenderer>().sprite.rect.height;
    }

	void Start()
	{
        stageManager.onPlayerSpawnEvent += new StageManager.PlayerSpawnHandler(playerSpawn);
		// Joint distance is power times the vertical scale, so power 3 at scale 2 gives 6.
		joint.distance = power * transform.localScale.y;
	}

    void Update()
    {
        if (stageManager.isGamePause) {
            return;
        }

        // スケール変更するとズレた座標に補正しておく
        correctPos();

		if(step == 0){
			return;
		}
		
		float pos = head.transform.localPosition.y - startY;
		if(step == 1){
			deltaTime += Time.deltaTime;
			// boundTime is fixed at 1 second and not shown in the Inspector.
			if(deltaTime > boundTime){
				joint.enabled = false;
		        head.rigidbody2D.velocity = Vector2.zero;
				head.rigidbody2D.isKinematic = true;
				step = 2;
			}
		}
		else if(step == 3){
			// 速度の調整
			float setPos = pos - reverseSpeed;
			if(setPos <= 0){
				step = 0;
				setPos = 0;
			}
			head.transform.localPosition = new Vector3(0, startY + setPos, 0);
		}

		// Spring Y scale is the head offset over the sprite's height in units, plus 0.2; a
		// 100-pixel sprite with offset 0.5 gives 0.7.
		float scale = pos/(springImgHeight*0.01f) + 0.20f;
		Vector3 sca = spring.transform.localScale;
		sca.y = scale;
		spring.transform.localScale = sca;
    }

    /// <summary>
    /// 軸ブレ対策で補正を入れる
    /// head.transform.localPosition書き換えてから、FixedUpdateの間で書き換えないとズレた
    /// だから、ちょいややこしい形になってます
    /// </summary>
    void FixedUpdate()
    {
        correctPos();
    }
    private void correctPos()
    {
        Vector3 pos = head.transform.localPosition;
        pos.x = pos.z = 0;
        head.transform.localPosition = pos;
    }

    private void playerSpawn(GameObject ball)
    {
		if(step != 0){
			step = 3;
		}
		// Even at rest the joint is switched off and the head frozen, so a new ball meets a still
		// trampoline.
		joint.enabled = false;
		head.rigidbody2D.velocity = Vector2.zero;
		head.rigidbody2D.isKinematic = true;
    }

    void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.tag == "Player") {
			// 沈み込んで無いもしくは沈みこんでいる場合は弱反発を見る
			if(step == 0 || (step == 2 && col.rigidbody2D.velocity.magnitude > reboundMinFoce)){
				// 最初の状態である場合だけ、音源を鳴らす
				if(step == 0){
					if(trampolineSE != SE_TAG.NONE){
						Singleton<AudioManager>.Instance.playSE(trampolineSE);
					}
				}
				joint.enabled = true;
				head.rigidbody2D.isKinematic = false;
	            deltaTime = 0;
				step = 1;
            }
		}
    }
    
}

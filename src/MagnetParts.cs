using UnityEngine;

/// <summary>
/// An expanding ring effect spawned by Magnet, which calls initialize right after instantiation to
/// supply its maximum size, speed, alpha and cutoff. Each unpaused frame it eases its scale toward
/// maxSize, fades out over the second half of growth, and destroys itself near full size.
/// </summary>
public class MagnetParts : MonoBehaviour {

    StageManager stageManager;
    // 一応LineRendererをはるけど実際は未設定にする保険
    LineRenderer render;

    // 最大サイズ
    float maxSize;
    // アルファ
    float alpha;
    // 早さ
    float speed;
    // 消えるライン
    float destroyPer;
    // 現スケール
    float scale;

    public void initialize(float _maxSize, float _speed, float _alpha, float _destroyPer){
        maxSize = _maxSize;
        alpha = _alpha;
        speed = _speed;
        destroyPer = _destroyPer;
    }

	// Use this for initialization
	void Awake () {
        stageManager = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();
        render = this.GetComponent<LineRenderer>();
        render.sortingLayerName = "ForeGround";
        render.sortingOrder = 7;
        // Starts at zero scale so the ring grows out from the magnet's center.
        transform.localScale = Vector3.zero;
        scale = 0;
	}
	
	// Update is called once per frame
	void Update () {
        if (stageManager.isGamePause) {
            return;
        }

        // 自身のスケール
        float per = (1 - scale/maxSize);
        // Growth slows as scale nears maxSize: with maxSize 1.3 and speed 0.36, the first frame
        // goes from 0 to 0.36, the next adds 0.36 * (1 - 0.36/1.3), about 0.26.
        scale += speed * per;
        transform.localScale = new Vector3(scale, scale, 0);
        // render
        if (per < 0.5f) {
            // Alpha drops linearly from alpha at half size to zero at full size, clamped to 0..1.
            float setalpha = Mathf.Clamp01(per * 2 * alpha);
            Color fade = new Color(1,1,1,setalpha);
            render.SetColors(fade, fade); 
        }
        
        // 消滅
        if (per <= (1-destroyPer)) {
            Destroy(this.gameObject);
        }
	
	}
}

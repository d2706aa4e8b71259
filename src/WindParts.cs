/*
 * A wind sprite that picks a random frame on Awake, starts fully transparent, and moves by
 * moveSpeed along local x each time its Wind parent calls move.
 */
using UnityEngine;

public class WindParts : MonoBehaviour {
    private SpriteRenderer sprRender;
    [SerializeField]
    private Sprite[] windSprites;

    //  速さ
    float moveSpeed;
    // こうなれば消す
    float maxX;
    // カラー
    float alpha;

    public void initialize(float _moveSpeed, float _maxX, float _alpha){
        moveSpeed = _moveSpeed;
        maxX = _maxX;
        alpha = _alpha;
    }

    void Awake() {
        sprRender = this.GetComponent<SpriteRenderer>();
        int index = Random.Range(0, windSprites.Length);
        sprRender.sprite = windSprites[index];

        Color fade = sprRender.color;
        fade.a = 0;
        sprRender.color = fade;
    }

    public void move() {
        Vector3 pos = this.transform.localPosition;
        pos.x += moveSpeed;
        this.transform.localPosition = pos;

        // 消える処理
        Color fade = sprRender.color;
        float per = pos.x / maxX;
        // Alpha peaks at x = 0 and falls to zero at both edges: with maxX 2 and alpha 0.5, x = -1
        // and x = 1 both give 0.25.
        fade.a = per > 0 ? (1 - per) * alpha : (1 + per) * alpha;
        sprRender.color = fade;
        // The part is destroyed once it reaches the right edge.
        if (pos.x >= maxX) {
            Destroy(this.gameObject);
        }
    }
}

/*
 * Spawns sandOnEffect, with no rotation, beneath a Player-tagged ball that collides with this
 * object, as long as the prefab is assigned.
 */
using UnityEngine;

public class Sand : MonoBehaviour
{
    [SerializeField]
    private GameObject sandOnEffect = null;

    void Awake()
    {

    }


    void Start()
    {

    }

    void Update()
    {

    }


    void OnCollisionEnter2D(Collision2D col)
    {
        // 砂の上を通過すると、{砂嵐}表現が発生する
        if (col.gameObject.tag == "Player")
        {
            // ぷれいやーだけ
            GameObject ball = col.gameObject;

            // The spawn point is the ball's position lowered by its CircleCollider2D radius. A
            // ball at (3, 2) with radius 0.5 spawns at (3, 1.5). The radius is the unscaled
            // collider value.
            if (sandOnEffect != null)
            {
                // ボールの大きさ取得
                float playerSize = ball.GetComponent<CircleCollider2D>().radius;

                // そのぷれいやーの 座標 - ( 自分の大きさ / ２ ) + などの調整
                Instantiate(sandOnEffect,
                    ball.transform.position - new Vector3(0, playerSize, 0),
                    Quaternion.identity);
            }
        }
    }
}

/*
 * Applies when a Player-tagged object enters this trigger: it cuts the object's linear velocity to
 * one hundredth and sets its angular velocity to 1000.
 */
using UnityEngine;

public class Flag : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // ボールであれば、減速
        if (col.gameObject.tag == "Player")
        {
			Vector2 velocity = col.gameObject.rigidbody2D.velocity;
			col.gameObject.rigidbody2D.velocity = 
				new Vector2(velocity.x * 0.01f, velocity.y * 0.01f);

			// 1000度の角速度かければいい感じになる
            col.gameObject.rigidbody2D.angularVelocity = 1000;
        }
    }
}

/*
 * Damps a ball tagged Player each time it hits this board: its velocity is scaled down, snapped to
 * zero below a minimum speed, and an optional sound effect plays.
 */
using UnityEngine;

public class BoundBoard : MonoBehaviour {

	[SerializeField]
	[Label("バウンドSE")]
	private SE_TAG	boundSE;

	[Label("ボールの速度減少率")]
	[SerializeField]
	private float ballsSlowDown = 0.9f;

	[Label("ボールの停止最低速度")]
	[SerializeField]
	private float ballsMinMagunitude = 1.7f;

    void OnCollisionEnter2D(Collision2D col) {
        onCollision(col);
    }

    private void onCollision(Collision2D col)
    {
        if (col.gameObject.tag == "Player") {
            Vector2 velocity = col.gameObject.rigidbody2D.velocity;
            velocity *= ballsSlowDown;
			// With the defaults a speed of 1.8 becomes 1.62, which is under 1.7, so the ball
			// stops.
			if(velocity.magnitude < ballsMinMagunitude){
				velocity = Vector2.zero;
			}
            col.gameObject.rigidbody2D.velocity = velocity;

			if( boundSE != SE_TAG.NONE){
				Singleton<AudioManager>.Instance.playSE(boundSE);
			}
        }
    }
}

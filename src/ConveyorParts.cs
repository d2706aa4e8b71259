/*
 * Whenever a ball tagged Player enters, stays on or leaves this part, its spin is multiplied by a
 * resistance factor, but only while the ball's stop check is enabled.
 */
using UnityEngine;

public class ConveyorParts : MonoBehaviour {
    [SerializeField]
    private float angularResistance = 0.4f;

	void OnCollisionEnter2D(Collision2D col) {
        onCollision(col);
    }

	void OnCollisionStay2D(Collision2D col) {
		onCollision(col);
	}

	void OnCollisionExit2D(Collision2D col) {
		onCollision(col);
	}

	private void onCollision(Collision2D col){
		if (col.gameObject.tag == "Player") {
			// ボールが移動してない場合は終了
			if( ! col.gameObject.GetComponent<Ball>().enableStopCheck){
				return;
			}
			col.gameObject.rigidbody2D.angularVelocity *= angularResistance;
		}
	}
}

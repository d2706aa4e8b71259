/*
 * When the ball enters a Water trigger, it floats up to the water surface and is turned upright.
 * Then a donut is spawned and a stop is reported to the stage manager. While the sequence runs,
 * stop checks are off and the body is kinematic, so physics does not interfere with the tweens.
 */
using UnityEngine;
using System.Collections;

public class WaterBall : MonoBehaviour
{
	private StageManager stageManager;
	public GameObject waterDonutPrefab;
	public GameObject effect;
	public Vector3 effectPos = Vector3.zero;
	public float actionTime = 2;
	public float moveY = 0.3f;

	void Awake ()
	{
		stageManager = GameObject.FindGameObjectWithTag ("StageManager").GetComponent<StageManager> ();
	}

	void OnTriggerEnter2D (Collider2D col)
	{
		if (col != null && col.gameObject.tag == "Water") {
			MyCoroutine.start (water (col));
		}
	}

	private IEnumerator water (Collider2D col)
	{
		// this == null is Unity's check for a destroyed component. It is repeated after each yield
		// because the ball can be destroyed while waiting.
		if (this == null) {
			yield break;
		}
		Ball ball = GetComponent<Ball> ();
		ball.enableStopCheck = false;
		rigidbody2D.isKinematic = true;
		BoxCollider2D boxCol = col.gameObject.GetComponent<BoxCollider2D> ();
		float scaleY = col.gameObject.transform.localScale.y;

		// The surface is the water's y plus half its scaled collider height and the scaled
		// collider offset, plus moveY. With a position of 0, a size.y of 2, a scale of 1 and an
		// offset of 0, the result is 1 + 0.3 = 1.3.
		float waterY = col.gameObject.transform.position.y + ((boxCol.size.y * scaleY) * 0.5f + boxCol.center.y * scaleY) + moveY;
		TweenPosition tweenPos = gameObject.GetComponent<TweenPosition> ();
		tweenPos.duration = actionTime;
		tweenPos.from = gameObject.transform.position;
		tweenPos.to = new Vector3 (gameObject.transform.position.x, waterY, 0);
		tweenPos.enabled = true;

		TweenRotation tweenRot = gameObject.GetComponent<TweenRotation> ();
		// The rotation finishes in half the time of the rise.
		tweenRot.duration = actionTime * 0.5f;
		tweenRot.from = gameObject.transform.localRotation.eulerAngles;
		tweenRot.to = new Vector3 (0, 0, 0);
		tweenRot.enabled = true;

		if (effect != null) {
			Instantiate (effect, gameObject.transform.position + effectPos, Quaternion.identity);
		}

		yield return new MyCoroutine.WaitForSeconds (actionTime);

		if (this == null) {
			yield break;
		}
		// The donut is placed just below the ball, under the same parent.
		GameObject donut = Instantiate (waterDonutPrefab, gameObject.transform.position + new Vector3 (0, -0.07f, 0), Quaternion.identity) as GameObject;
		donut.transform.parent = gameObject.transform.parent;

		// Waits one frame before reporting the stop.
		yield return 0;

		if (this == null) {
			yield break;
		}
		// The stop is reported at the ball's current position with an upward normal, and only then
		// are stop checks turned back on.
		stageManager.onPlayerStopped (gameObject, "Water", gameObject.transform.position, Vector2.up);
		ball.enableStopCheck = true;
	}
}

/*
 * Each physics step while the stage isn't paused, pushes the body's spin back toward upright,
 * harder the more it tilts.
 */
using UnityEngine;

public class EnemyFlyRoll : MonoBehaviour {

	private StageManager stageManager;
	[SerializeField] private float speed = 1f;

	void Awake () {
		stageManager = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();
	}

	void FixedUpdate () {
		if(!stageManager.isGamePause) {
			float angle = transform.rotation.eulerAngles.z;
			if(angle < 180) {
				rigidbody2D.angularVelocity -= angle/180*speed;
			} else {
				// An angle of 350 degrees becomes -10 here, so the correction turns the short way
				// back to upright.
				rigidbody2D.angularVelocity -= (angle-360)/180*speed;
			}
		}
	}
}

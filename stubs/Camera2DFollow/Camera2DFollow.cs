// Stand-in for the standard 2D camera-follow script (Camera2DFollow): while enabled and given a
// target, the camera eases toward the target each frame, looking a little ahead of its sideways
// motion and keeping its own depth.
using UnityEngine;

public class Camera2DFollow : MonoBehaviour
{
	public Transform target;
	public float damping = 1f;
	public float lookAheadFactor = 3f;
	public float lookAheadReturnSpeed = 0.5f;
	public float lookAheadMoveThreshold = 0.1f;

	Transform followed;         // the target the offsets below belong to
	float offsetZ;
	Vector3 lastTargetPosition;
	Vector3 currentVelocity;
	Vector3 lookAheadPos;

	void Update()
	{
		if (target == null) return;
		if (followed != target)
		{
			followed = target;
			lastTargetPosition = target.position;
			offsetZ = (transform.position - target.position).z;
			lookAheadPos = Vector3.zero;
		}

		// Looks ahead only while the target moves sideways; otherwise the look-ahead returns to zero.
		float xMoveDelta = (target.position - lastTargetPosition).x;
		if (Mathf.Abs(xMoveDelta) > lookAheadMoveThreshold)
			lookAheadPos = lookAheadFactor * Vector3.right * Mathf.Sign(xMoveDelta);
		else
			lookAheadPos = Vector3.MoveTowards(lookAheadPos, Vector3.zero, Time.deltaTime * lookAheadReturnSpeed);

		Vector3 aheadTargetPos = target.position + lookAheadPos + Vector3.forward * offsetZ;
		transform.position = Vector3.SmoothDamp(transform.position, aheadTargetPos, ref currentVelocity, damping);
		lastTargetPosition = target.position;
	}
}

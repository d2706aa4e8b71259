// Stand-in for the 2D camera-follow script (Camera2DFollow): while enabled and given a target,
// the camera sits at the target's x and y each frame, keeping its own depth.
using UnityEngine;

public class Camera2DFollow : MonoBehaviour
{
	public Transform target;

	void Update()
	{
		if (target == null) return;
		Vector3 p = target.position;
		transform.position = new Vector3(p.x, p.y, transform.position.z);
	}
}

using UnityEngine;

/// <summary>
/// Scrolls the camera with a drag: the map follows the finger. The camera stays within
/// moveMin..moveMax, may overshoot by bounceStartDistance while dragging, and slides back inside
/// once the touch is released.
/// </summary>
public class ScrollMoveCamera : MonoBehaviour {

	// カメラ位置の範囲
	public Vector2 moveMin;
	public Vector2 moveMax;
	// ドラッグ中に範囲外へはみ出せる量
	public float bounceStartDistance = 0f;

	// 離した後に範囲内へ戻る速さ（ワールド単位/秒）
	private const float bounceBackSpeed = 8f;

	private bool touching = false;
	private bool bouncing = false;

	public void onTouchDown(Vector2 pos) {
		touching = true;
		bouncing = false;
	}

	public void onTouchUp(Vector2 pos) {
		touching = false;
		bouncing = true;
	}

	public void onDragging(Vector2 pos, Vector2 delta) {
		// 指の移動量をワールド単位にして、カメラを逆向きに動かす
		Camera cam = GetComponent<Camera>();
		Vector3 move = cam.ScreenToWorldPoint(pos) - cam.ScreenToWorldPoint(pos - delta);
		Vector3 p = transform.position - move;
		p.x = Mathf.Clamp(p.x, moveMin.x - bounceStartDistance, moveMax.x + bounceStartDistance);
		p.y = Mathf.Clamp(p.y, moveMin.y - bounceStartDistance, moveMax.y + bounceStartDistance);
		transform.position = p;
	}

	void Update() {
		if (touching || !bouncing) {
			return;
		}
		Vector3 p = transform.position;
		Vector3 target = new Vector3(Mathf.Clamp(p.x, moveMin.x, moveMax.x), Mathf.Clamp(p.y, moveMin.y, moveMax.y), p.z);
		transform.position = Vector3.MoveTowards(p, target, bounceBackSpeed * Time.deltaTime);
		if (transform.position == target) {
			bouncing = false;
		}
	}
}

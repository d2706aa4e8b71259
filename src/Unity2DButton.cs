using UnityEngine;

/// <summary>
/// A button on a 2D collider. Pressing and releasing on it (mouse button 0 or the first touch)
/// calls clickedEvent. The frontmost collider under the point takes the tap, so a blocking
/// collider in front (Unable2DTouchPanel) stops it; a drag of the map is not a tap.
/// </summary>
public class Unity2DButton : MonoBehaviour {

	// 押してから離すまでにこれ以上動いたらドラッグ（ピクセル）
	private const float tapMoveLimit = 20f;

	private bool pressing = false;
	private Vector3 pressPos;

	protected virtual void clickedEvent() { }

	protected virtual void Update() {
		if (Input.GetMouseButtonDown(0)) {
			pressPos = Input.mousePosition;
			pressing = hitThis(pressPos);
		} else if (Input.GetMouseButtonUp(0) && pressing) {
			pressing = false;
			Vector3 pos = Input.mousePosition;
			if ((pos - pressPos).magnitude < tapMoveLimit && hitThis(pos)) {
				clickedEvent();
			}
		}
	}

	// 画面座標の下の一番手前のコライダーがこのボタンか
	private bool hitThis(Vector3 screenPos) {
		Vector3 world = Camera.main.ScreenToWorldPoint(screenPos);
		Collider2D hit = Physics2D.OverlapPoint(world);
		return hit != null && hit.gameObject == gameObject;
	}
}

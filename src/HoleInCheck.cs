/*
 * Checks each frame, unless paused or already triggered, a rectangle taken once from this object's
 * BoxCollider2D for a collider on the ball layers. The first Player-tagged hit is handed to the
 * parent Hole's holeIn, and checking then stops for good. A non-Player hit is logged and retried
 * on the next frame.
 */
using UnityEngine;

public class HoleInCheck : MonoBehaviour
{
	private StageManager stageMng;

	/// <summary>
	/// Once set, Update returns early on every later frame.
	/// </summary>
	private bool holeIn = false;

	private Vector2 leftBottom;
	private Vector2 rightTop;

	// Use this for initialization
	void Start ()
	{
		stageMng = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();

		// Box2Dを取得
		BoxCollider2D col = gameObject.GetComponent<BoxCollider2D>();

		// 現在の座標情報を入手して、矩形範囲情報に変更
		Vector3 thisPos = gameObject.transform.position;
		leftBottom = new Vector2(thisPos.x + col.center.x - col.size.x * 0.5f, 
			thisPos.y + col.center.y - col.size.y * 0.5f);
		rightTop = new Vector2(thisPos.x + col.center.x + col.size.x * 0.5f,
			thisPos.y + col.center.y + col.size.y * 0.5f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (stageMng.isGamePause)
		{
			return;
		}

		if (holeIn)
		{
			return;
		}

		// ボールのレイヤーだけ
		int layerMask = (1 << LayerName.PlayerLayer) | (1 << LayerName.CheckHoleLayer) | (1 << LayerName.IgnoreLayer);

		Collider2D inBall = Physics2D.OverlapArea(leftBottom, rightTop, layerMask);
		if (inBall == null)
		{
			return;
		}

		// 取得した物体が穴の範囲内のプレイヤー
		if(inBall != null && inBall.gameObject.tag != "Player")
		{
			Debug.LogError("HoleIn Checker Unknown Object " + inBall.gameObject.name);
			return;
		}
	
		// Requires this object to have a parent that carries a Hole component.
		GameObject parent = transform.parent.gameObject;
		parent.GetComponent<Hole>().holeIn(inBall.gameObject);
		holeIn = true;
	}
}

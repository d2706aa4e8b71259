/*
 * MoveSlicedSprite moves a UISprite's four anchor offsets linearly from where they are to target
 * offsets, measured from the anchors it had in Awake. SpecialItemButton toggles the item panel on
 * each accepted click. It sends a global FSM event, extends or retracts that back sprite, and
 * plays a TweenPosition on each child of Buttons forward or in reverse. It also switches those
 * buttons active or inactive. Further clicks are then ignored until animationEnd runs by Invoke.
 */
using UnityEngine;

/// <summary>
/// 特殊アイテム使用ボタン
/// 画像ボタンが移動する
/// </summary>
public class MoveSlicedSprite : MonoBehaviour
{
	/// <summary>
	/// Taken from the left anchor's target; all four anchors are re-set against this one object.
	/// </summary>
	private GameObject anchorObj = null;

	/// <summary>
	/// Awake-time anchor values; every offset below is measured from these.
	/// </summary>
	private int defAnchor_left = 0;
	private int defAnchor_right = 0;
	private int defAnchor_bottom = 0;
	private int defAnchor_top = 0;

	// ターゲットスプライト
	private UISprite sprite = null;

	// 相対移動値
	public int moveLeft = 0;
	public int moveRight = 0;
	public int moveBottom = 0;
	public int moveTop = 0;
	/// <summary>
	/// Zero means idle. Update skips work while it is zero and sets it back to zero once a move
	/// completes.
	/// </summary>
	public float moveTime = 0;
	public float deltaTime = 0;

	// 移動前距離
	private int moveStartLeft = 0;
    /// <summary>
    /// Offsets from the defaults at the moment move was called.
    /// </summary>
    private int moveStartRight = 0;
    private int moveStartBottom = 0;
	private int moveStartTop = 0;
	
	private void Awake()
	{
		// スプライト取得
		sprite = GetComponent<UISprite>();

		// アンカー先のオブジェクトと初期値を保持する
		anchorObj = sprite.leftAnchor.target.gameObject;
		
		defAnchor_left = sprite.leftAnchor.absolute;
		defAnchor_right = sprite.rightAnchor.absolute;
		defAnchor_bottom = sprite.bottomAnchor.absolute;
		defAnchor_top = sprite.topAnchor.absolute;
	}

	private void Update()
	{
		if (moveTime == 0)
		{
			return;
		}

		deltaTime += Time.deltaTime;
		// Clamping makes the last frame land exactly on per = 1, so the equality check below
		// fires.
		if (deltaTime > moveTime)
		{
			deltaTime = moveTime;
		}
		
		float per = deltaTime / moveTime;
		
		// SetAnchor takes left, bottom, right, top in that order, which differs from move's left,
		// right, bottom, top.
		sprite.SetAnchor(anchorObj,
		 defAnchor_left + moveStartLeft + (int)(moveLeft * per),
		 defAnchor_bottom + moveStartBottom + (int)(moveBottom * per),
		 defAnchor_right + moveStartRight + (int)(moveRight * per),
		 defAnchor_top + moveStartTop + (int)(moveTop * per));

		if (deltaTime == moveTime)
		{
			moveTime = 0;
		}
	}

	/// <summary>
	/// Targets are offsets from the Awake-time anchors, so the anchor ends at default plus target.
	/// With a default right of 10 and a target of 240, the right anchor ends at 250, whatever its
	/// current value. A time of 0 leaves the sprite where it is.
	/// </summary>
	public void move(int left, int right, int bottom, int top, float time)
	{
		moveStartLeft =  sprite.leftAnchor.absolute - defAnchor_left;
		moveStartRight =  sprite.rightAnchor.absolute - defAnchor_right;
		moveStartBottom =  sprite.bottomAnchor.absolute - defAnchor_bottom;
		moveStartTop =  sprite.topAnchor.absolute - defAnchor_top;

		moveTime = time;
		moveLeft = left - sprite.leftAnchor.absolute + defAnchor_left;
		moveRight  = right - sprite.rightAnchor.absolute + defAnchor_right;
        moveBottom  = bottom- sprite.bottomAnchor.absolute + defAnchor_bottom;
		moveTop = top - sprite.topAnchor.absolute + defAnchor_top;
		
		deltaTime = 0;
	}
}

/// <summary>
/// 特殊アイテム使用ボタン
/// 押したとき画像ボタンが出てくる
/// </summary>
public class SpecialItemButton : NGUIButton
{
	private bool itemDisp = false;
	private bool isAnimation = false;
	private Transform buttons = null;
	private MoveSlicedSprite backSprite = null;

	/// <summary>
	/// Spacing between buttons, and seconds of animation for each button position.
	/// </summary>
	public float itemDistance = 80;
	public float moveSpeed = 0.1f;

	new private void Awake()
	{
		// This Awake hides the base one, so base.Awake must be called explicitly.
		base.Awake();

		// TweenPositionをオブジェクト数追加
		// 表示位置で余計なスクリプトを書かないようにこんだけのために残す
		buttons = transform.FindChild("Buttons");

		// count starts at 1, so the k-th child moves itemDistance*k to the right over moveSpeed*k
		// seconds. With the defaults, the third child moves 240 over 0.3 seconds.
		int count = 1;
		foreach(Transform item in buttons)
		{
			TweenPosition newTween = item.gameObject.AddComponent<TweenPosition>();

			newTween.from = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y);
			newTween.to = new Vector3(itemDistance * count + item.transform.localPosition.x, item.transform.localPosition.y);
			newTween.duration = moveSpeed * count;
			newTween.ignoreTimeScale = false;
			// Tweens are added disabled so nothing moves before the first click.
			newTween.enabled = false;

			++count;
		}

		backSprite = transform.FindChild("SpecialItemBack").GetComponent<MoveSlicedSprite>();
	}
	
	protected override void clickedEvent()
	{
		// Clicks during an animation are dropped entirely, including the FSM event.
		if (isAnimation)
		{
			return;
		}

		// ボタンON,アイテムButtons 出現アニメーション　→　アニメーション終了後ボタン機能を有効にする
		// ボタンOFF,アイテムButtons 引っ込むアニメーション　→　アニメーション終了後ボタン機能を無効にする
		Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(
			(int)GLOBAL_EVENT.SPECIAL_ITEM_BUTTON, 0);

		// ボタンONでアイテムも個数分表示
		if (!itemDisp)
		{
			itemDisp = true;

			// SpecialItemBack のアニメーション開始
			int count = buttons.childCount;

			// The back sprite's right offset grows to cover every button. Three buttons at 80
			// extend it by 240 over 0.3 seconds, the same timing as the last button's tween.
			backSprite.move(0, (int)(itemDistance * count), 0 , 0, moveSpeed * count);

			// ボタンアニメーション開始
			foreach(Transform item in buttons)
			{
				TweenPosition tween = item.GetComponent<TweenPosition>();
				tween.enabled = true;
				tween.PlayForward();

				// Each item button's collider and label are switched on as the opening starts.
				item.GetComponent<UseSpecialItemButton>().setButtonActive(true);
			}

			// アニメーション終了イベント代わり
			Invoke("animationEnd", moveSpeed * count);
		}
		else
		{
			// ボタンOFFでよこに出てるウィジェット引っ込める
			itemDisp = false;

			// SpecialItemBack のアニメーション開始
			int count = buttons.childCount;

			// Returns the back sprite to its Awake-time anchors.
			backSprite.move(0, 0, 0, 0, moveSpeed * count);


			// ボタンアニメーション開始
			foreach(Transform item in buttons)
			{
				TweenPosition tween = item.GetComponent<TweenPosition>();
				tween.PlayReverse();

				item.GetComponent<UseSpecialItemButton>().setButtonActive(false);
			}
			// アニメーション終了イベント代わり
			Invoke("animationEnd", moveSpeed * count);

		}

		// アニメーション中はボタンが無反応
		isAnimation = true;
	}

	/// <summary>
	/// Called only by name through Invoke, so renaming it stops the click lock from ever being
	/// released.
	/// </summary>
	private void animationEnd()
	{
		isAnimation = false;
	}
}

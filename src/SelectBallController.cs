/*
 * Drives the ball-selection icon strip. While enabled, it listens to StageManager events and
 * slides the strip in or out with a TweenPosition. At the same time it turns icon BoxColliders on
 * or off, so hidden icons cannot be touched. addBall and removeBall create or destroy icon
 * children and then rebuild the layout and every icon's state. setCenterItem moves the view's
 * centre to the icon of a given ball type.
 */
using UnityEngine;

public class SelectBallController : MonoBehaviour
{
	private StageManager stageManager = null;

	private SelectBallView scrollView = null;
	private TweenPosition tween = null;

	public GameObject ballIconPrefab = null;

	/// <summary>
	/// Set on a shot and cleared on the next spawn; a spawn with no shot before it leaves the strip
	/// as it is.
	/// </summary>
	bool shooted = false;

	private void Awake()
	{
		// ステージマネージャ取得
		stageManager = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();
		// The SelectBallView and its TweenPosition are read from this same GameObject.
		scrollView = GetComponent<SelectBallView>();
		tween = scrollView.GetComponent<TweenPosition>();
	}

	// Use this for initialization
	private void Start ()
	{
		// Icons start untouchable and become touchable when the strip is shown.
		enableTouch(false);
	}

	private void OnEnable()
	{
		// Awake has already set stageManager before this runs. Each subscription here has a
		// matching removal in OnDisable, and the two lists must be kept in step.
		stageManager.onStageCameraMoveEndEvent += onStageCameraMoveEnd;
		stageManager.onUseSpecialItemEvent += onUseSpecialItem;
		stageManager.onUseSpecialItemEffectEndEvent += onUseSpecialItemEffectEnd;
		// プレイヤースポーンイベント
		stageManager.onPlayerSpawnEvent += onPlayerSpawn;
		// ボール止まったイベント(引っかかり含む完全に静止した状態になった時に呼ばれる...はず)
		stageManager.onPlayerStoppedEvent += onPlayerStopped;
		// ドラッグ開始...はタッチダウン時じゃないから単体じゃ飛ばせない
		stageManager.onPlayerDragStartEvent += onPlayerDragStart;
		// ボールを飛ばしたときのイベント
		stageManager.onPlayerShootEvent += onPlayerShoot;
		// 飛ばせなくなった事を明示するイベント
		stageManager.onPlayerShootCancelEvent += onPlayerShootCancel;

		stageManager.onStageClearBonusEvent += onStageClearBonus;

	}

	private void OnDisable()
	{
		stageManager.onStageCameraMoveEndEvent -= onStageCameraMoveEnd;
		stageManager.onUseSpecialItemEvent -= onUseSpecialItem;
		stageManager.onUseSpecialItemEffectEndEvent -= onUseSpecialItemEffectEnd;
		stageManager.onPlayerSpawnEvent -= onPlayerSpawn;
		stageManager.onPlayerStoppedEvent -= onPlayerStopped;
		stageManager.onPlayerDragStartEvent -= onPlayerDragStart;
		stageManager.onPlayerShootEvent -= onPlayerShoot;
		stageManager.onPlayerShootCancelEvent -= onPlayerShootCancel;

		stageManager.onStageClearBonusEvent -= onStageClearBonus;
	}

	// Update is called once per frame
	void Update ()
	{

	}

	private void showIcons(bool show)
	{
		if (show)
		{
			// Touch changes at once while the tween plays, so icons stop responding as soon as the
			// hide animation starts.
			enableTouch(true);
			tween.enabled = true;
			tween.PlayForward();
		}
		else
		{
			enableTouch(false);
			tween.enabled = true;
			tween.PlayReverse();
		}
	}

	public void addBall(BALL_TYPE ball)
	{
		GameObject added = NGUITools.AddChild(gameObject, ballIconPrefab);
		added.GetComponent<SelectBallDispIcon>().ballType = ball;
		added.transform.parent = scrollView.transform;

		// build lays out all children and resets the view's centre to the middle child. Each
		// icon's build then re-applies its highlight, so adding a ball can change the selected
		// ball.
		scrollView.build();

		// アイコンの配置情報再構築
		foreach (Transform item in scrollView.transform)
		{
			item.GetComponent<SelectBallDispIcon>().build();
		}
	}

	// IconSprite からid情報を取得できるならなくていいけどね
	public void removeBall(BALL_TYPE type)
	{
		foreach(Transform icon in scrollView.transform)
		{
			if (icon.GetComponent<SelectBallDispIcon>().ballType == type)
			{
				// Only the first icon of that type is removed. Detaching it before Destroy keeps
				// it out of the layout and the loop below, because Destroy only takes effect at
				// the end of the frame.
				icon.transform.parent = null;
				GameObject.Destroy(icon.gameObject);
				break;
			}
		}

		scrollView.build();

		// アイコンの配置情報再構築
		foreach (Transform item in scrollView.transform)
		{
			item.GetComponent<SelectBallDispIcon>().build();
		}
	}

	public void setCenterItem(BALL_TYPE type)
	{
		int index = -1;
		// Linear search over the children; if the type is absent, an error is logged and the
		// centre is left unchanged.
		for (int i = 0; i < scrollView.transform.childCount; i++)
		{
			Transform icon = scrollView.transform.GetChild(i);
			if (icon.GetComponent<SelectBallDispIcon>().ballType == type)
			{
				index = i;
				break;
			}
		}
		if (index == -1)
		{
			Debug.LogError("SelectBallController Error setCenterItem : ball type " + type.ToString() + " is not found ");
			return;
		}
		scrollView.setCenter(index);
	}

	private void enableTouch(bool enable)
	{
		foreach(Transform item in scrollView.transform)
		{
			// Every child icon must have a 3D BoxCollider.
			item.GetComponent<BoxCollider>().enabled = enable;
		}
	}

	private void onStageCameraMoveEnd()
	{
		showIcons(true);
	}

	private void onUseSpecialItem(SPECIAL_ITEMS item)
	{
		showIcons(false);
	}

	private void onUseSpecialItemEffectEnd(SPECIAL_ITEMS item)
	{
		showIcons(true);
	}

	private void onPlayerSpawn(GameObject ball)
	{
		// ボールの選択を可能にする
		if (!shooted)
		{
			return;
		}

		shooted = false;
		showIcons(true);
	}

	private void onPlayerStopped(GameObject ball, string groundTag, Vector2 pos, Vector2 normal)
	{
		// ボールの選択を可能にする
		showIcons(true);
	}

	private void onPlayerDragStart(GameObject ball)
	{
		// ボールの選択を不可能にする
		showIcons(false);
	}

	private void onPlayerShoot(GameObject ball, Vector2 shoot)
	{
		// ボールの選択を不可能にする
		showIcons(false);
		shooted = true;
	}

	private void onPlayerShootCancel()
	{
		// ボールの選択を可能にする
		showIcons(true);
	}

	private void onStageClearBonus()
	{
		// Touch is disabled after showIcons, which enables it, so the icons stay visible but
		// cannot be selected.
		showIcons(true);
		enableTouch(false);
	}

	private void OnPress(bool isDown)
	{

	}
}

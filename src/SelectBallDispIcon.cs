/*
 * One icon in the selection strip. Start picks the normal and selected sprite names for ballType
 * and calls build. build finds the parent SelectBallView and this icon's sibling index, then
 * applies the right look at once. Each frame, Update compares that index with the view's
 * centerIndex and, on a change, swaps sprite, depth and animated scale. When the icon gains the
 * centre, the StageManager is told to change the ball. Presses and drag-overs pass the index to
 * the view.
 */
using UnityEngine;

public class SelectBallDispIcon : MonoBehaviour
{
	private StageManager	 stageManager = null;

	private SelectBallView itemView = null;

	public float			defaultScale = 0.6f;
	public float			selectedScale = 1f;
	public float			scalingTime = 0.3f;

	private UISprite		sprite = null;
	private string			defaultSpriteName = string.Empty;
	private string			selectedSpriteName = string.Empty;

	[HideInInspector]
	public BALL_TYPE ballType	= BALL_TYPE.NORMAL_BALL;

	/// <summary>
	/// Result of the last comparison, so Update reacts only when centre status changes.
	/// </summary>
	private bool isCenter	= false;
	/// <summary>
	/// Read in Awake; the centred icon is drawn one level above it.
	/// </summary>
	private int defaultDepth = 0;

	/// <summary>
	/// Sibling index under the parent; it stays -1 until build runs and is refreshed only by build.
	/// </summary>
	private int myIndex = -1;
	
	private void Awake()
	{
		// ステージマネージャ取得
		stageManager = GameObject.FindGameObjectWithTag("StageManager").GetComponent<StageManager>();
		
		sprite = GetComponent<UISprite>();
		defaultDepth = sprite.depth;
	}
	
	// Use this for initialization
	private void Start ()
	{
		// Ball types not listed here leave both sprite names empty.
		switch(ballType)
		{
		case BALL_TYPE.NORMAL_BALL:		defaultSpriteName = "Select_Normal";		selectedSpriteName = "Selecting_Normal";	break;
		case BALL_TYPE.BACKSPIN_BALL:	defaultSpriteName = "Select_BackSpin";		selectedSpriteName = "Selecting_BackSpin";	break;
		case BALL_TYPE.PRECIPITATE_BALL:defaultSpriteName = "Select_Precipitate";	selectedSpriteName = "Selecting_Precipitate";break;
		case BALL_TYPE.WATER_BALL:		defaultSpriteName = "Select_Water";			selectedSpriteName = "Selecting_Water";		break;
		case BALL_TYPE.HEAVY_BALL:		defaultSpriteName = "Select_Heavy";			selectedSpriteName = "Selecting_Heavy";		break;
		case BALL_TYPE.BOMBER_BALL:		defaultSpriteName = "Select_Bomber";		selectedSpriteName = "Selecting_Bomber";	break;
		}

		build();
	}

	// エディタから複製されたときにも初期化したいので分離
	public void build()
	{
		// The parent view is looked up once and then cached.
		if (itemView == null)
		{
			itemView = transform.parent.GetComponent<SelectBallView>();
		}

		// 自分のインデックスを取得しておく
		for(int i = 0; i < transform.parent.childCount; i++)
		{
			if (transform.parent.GetChild(i).gameObject == gameObject)
			{
				myIndex = i;
				break;
			}
		}

		// 中心位置で生成された場合にも一回はチェック
		if (myIndex == itemView.centerIndex)
		{
			// Sets the selected look without animation and reports the selection, even when the
			// icon is created already at the centre.
			isCenter = true;
			sprite.spriteName = selectedSpriteName;
			sprite.depth = defaultDepth + 1;
			transform.localScale = new Vector3(selectedScale, selectedScale);

			// ボールを変える
			stageManager.onChangePlayerSelect(ballType);
		}
		else
		{
			isCenter = false;
			sprite.spriteName = defaultSpriteName;
			sprite.depth = defaultDepth;
			transform.localScale = new Vector3(defaultScale, defaultScale);
		}
	}
	
	// Update is called once per frame
	private void Update ()
	{
		// The first branch runs on gaining the centre and the second on losing it; in steady state
		// neither runs.
		if (!isCenter && myIndex == itemView.centerIndex)
		{
			isCenter = true;

			// スプライトも変更する
			sprite.spriteName = selectedSpriteName;
			sprite.depth = defaultDepth + 1;

			// iTween Script でサイズ変化
			changeScale();

			// ボールを変える
			stageManager.onChangePlayerSelect(ballType);
		}
		else if(isCenter && myIndex != itemView.centerIndex)
		{
			isCenter = false;

			// スプライトも変更する
			sprite.spriteName = defaultSpriteName;
			sprite.depth = defaultDepth;

			// iTween Script でサイズ変化
			changeScale();
		}
	}

	private void changeScale()
	{
		if (isCenter)
		{
			// Snaps to the opposite size first so the tween always runs the full range. With the
			// defaults, gaining the centre animates 0.6 to 1 over 0.3 seconds.
			transform.localScale = new Vector3(defaultScale, defaultScale, 1f);
			iTween.ScaleTo(gameObject, iTween.Hash(
				"x", selectedScale,
				"y", selectedScale,
				"time", scalingTime));
		}
		else
		{
			transform.localScale = new Vector3(selectedScale, selectedScale, 1f);
			iTween.ScaleTo(gameObject, iTween.Hash(
				"x", defaultScale,
				"y", defaultScale,
				"time", scalingTime));
		}
	}

	private void OnPress(bool isDown)
	{
		// Only the press-down edge moves the centre.
		if (isDown)
		{
			itemView.OnIconPressed(isDown, myIndex);
		}
	}

	private void OnDragOver(GameObject draggedObject)
	{
		itemView.OnIconDragOver(draggedObject, myIndex);
	}

	private void OnDragOut(GameObject draggedObject)
	{
		itemView.OnIconDragOut(draggedObject, myIndex);
	}
}

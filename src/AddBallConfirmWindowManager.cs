/*
 * Runs a confirm window in which the player picks one ball type to buy and add. Ball buttons and
 * the play button never call this class directly; they send global FSM events, and fsmEventListner
 * routes those to ballChoiced, okButtonTouched or backButtonTouched. The choice is kept in
 * choicedBall and echoed back to every ball button. The play button stays grey and untouchable
 * until a valid type is chosen. After a successful purchase, choiceEnd latches so that no later
 * event can change or resend the choice.
 */
using UnityEngine;

[AddComponentMenu("NGUIWindow/AddBallConfirmWindowManager")]
public class AddBallConfirmWindowManager : MonoBehaviour, ISceneManager
{
	/// <summary>
	/// Read by AddBallPlayButton through this window's tag. NONE means nothing has been chosen yet,
	/// or the window was backed out of.
	/// </summary>
	[SerializeField]
	[HideInInspector]
	public BALL_TYPE	choicedBall = BALL_TYPE.NONE;

	/// <summary>
	/// Set only after purchaseBall succeeds. Every handler returns early once it is true, so a
	/// second OK cannot buy twice.
	/// </summary>
	private bool		choiceEnd = false;

	private string		normalBallChoiceMessage = "普通のまんまるひよこ。";
	private string		backspinBallChoiceMessage = "地面に着くと逆方向に転がります";
	private string		precipitateBallChoiceMessage = "発射したら、画面タッチで地面に急降下！";
	private string		waterBallChoiceMessage = "水に落ちても浮き輪で溺れません";
	private string		heavyBallChoiceMessage = "ずっしり重くて破壊力バツグン！";
	private string		bomberBallChoiceMessage = "発射したら、画面タッチで爆発！";

	void OnEnable()
	{
		FsmEventConnection.Instance.sendFSMGlobalEvent((int)GlobalEvent.SET_CONFIRM_ADDBALL_FSM);
		// Subscribing here and unsubscribing in OnDisable pairs the listener with the window's
		// enabled period, so reopening the window does not add a second handler.
		FsmEventConnection.Instance.FSMEventReciveEvent += fsmEventListner;
		
		return;
	}
	
	void OnDisable()
	{
		// Guarded so that disabling while the connection no longer exists skips both the
		// unsubscribe and the delete event.
		if(FsmEventConnection.Instance)
		{
			FsmEventConnection.Instance.FSMEventReciveEvent -= fsmEventListner;
			FsmEventConnection.Instance.sendFSMGlobalEvent((int)GlobalEvent.DELETE_CONFIRM_ADDBALL_FSM);
		}
	 	
		return;
	}

	// Use this for initialization
	void Start ()
	{
		// OK starts disabled and grey. ballChoiced brightens it and turns its collider back on
		// once a real ball type is chosen.
		Transform addPlayTransform = transform.FindChild("GUI/Items/Window2/AddPlay");
		addPlayTransform.GetComponent<UISprite>().color = Color.gray;
		addPlayTransform.GetComponent<BoxCollider>().enabled = false;

		return;
	}
	
	public void	sceneIsTop(bool istop)
	{
		Transform unableTouch = transform.FindChild("GUI/UnableNGUITouchPanel");
		// The blocking panel's collider is on exactly when this window is not on top, so touches
		// cannot reach it while another window covers it.
		unableTouch.GetComponent<BoxCollider>().enabled =! istop;
		if(istop)
		{
			CommonGUI.Instance.showCoinView(true, true, true);
			CommonGUI.Instance.showHeartView(false, true, true);
		}
		
		return;
	}
	
	public void	androidBackKeyPushed()
	{
		backButtonTouched();
		
		return;
	}
	
	public void	showADs()
	{
		ShowADsManager.Instance.hideBanner();
		ShowADsManager.Instance.hideIcons();
		
		return;
	}

	private void	ballChoiced(BALL_TYPE type)
	{
		//	選択が終わっている時はやらない
		if(choiceEnd)
		{
			return;
		}
		//	ボールが指定されていない時はやらない
		if(type == BALL_TYPE.NONE)
		{
			return;
		}
		//	ボールチョイス
		choicedBall = type;
		//	チョイスを各ボタンに反映
		Transform ballListTransform = transform.FindChild("GUI/Items/Window2/BallList");
		// Every child under BallList receives the type, and each button lights its check only if
		// the type is its own. For example, choosing WATER_BALL checks the water button and clears
		// all the others.
		foreach(Transform childTransform in ballListTransform)
		{
			childTransform.GetComponent<ChoiceBallButton>().choicedBall(type);
		}
		//	ボタンの明かりを入れる
		Transform addPlayTransform = transform.FindChild("GUI/Items/Window2/AddPlay");
		addPlayTransform.GetComponent<UISprite>().color = Color.white;
		addPlayTransform.GetComponent<BoxCollider>().enabled = true;
		//	説明の変更
		Transform explanationTransform = transform.FindChild("GUI/Items/Window2/Hiyoko Explanation");
		// Stays empty for a type outside the six cases, which blanks the label.
		string	explanation = string.Empty;
		switch(type)
		{
		case	BALL_TYPE.NORMAL_BALL:
			explanation = normalBallChoiceMessage;
			break;
		case	BALL_TYPE.BACKSPIN_BALL:
			explanation = backspinBallChoiceMessage;
			break;
		case	BALL_TYPE.PRECIPITATE_BALL:
			explanation = precipitateBallChoiceMessage;
			break;
		case	BALL_TYPE.WATER_BALL:
			explanation = waterBallChoiceMessage;
			break;
		case	BALL_TYPE.HEAVY_BALL:
			explanation = heavyBallChoiceMessage;
			break;
		case	BALL_TYPE.BOMBER_BALL:
			explanation = bomberBallChoiceMessage;
			break;
		}
		explanationTransform.GetComponent<UILabel>().text = explanation;

		return;
	}
	
	private void	okButtonTouched()
	{
		//	選択が終わっている時はやらない
		if(choiceEnd)
		{
			return;
		}
		//	ボールが選ばれていない時はやらない
		if(choicedBall == BALL_TYPE.NONE)
		{
			return;
		}
		//	購入できるなら購入
		if(Singleton<ItemShopManager>.Instance.purchaseBall(choicedBall))
		{
			// Reached only when purchaseBall returns true. A false result leaves the window open
			// and the choice intact, so the player can retry or back out.
			choiceEnd = true;
			// Reports the bought ball type to the FSM as the USE_ITEM argument.
			FsmEventConnection.Instance.sendFSMGlobalEvent((int)GlobalEvent.USE_ITEM, (int)choicedBall);
			GameStateManager.Instance.closeTopWindow(gameObject);
		}
		
		return;
	}

	private void	backButtonTouched()
	{
		//	選択が終わっている時はやらない
		if(choiceEnd)
		{
			return;
		}
		//	何もないようにする。
		choicedBall = BALL_TYPE.NONE;
		GameStateManager.Instance.closeTopWindow(gameObject);
		return;
	}
	
	public void	fsmEventListner(int eventID, int arg)
	{
		// Only ADDBALL_CHOICED uses arg. OK and BACK act on the stored choicedBall and ignore the
		// value AddBallPlayButton sends, and any other event is ignored.
		switch(eventID)
		{
		case (int)GlobalEvent.ADDBALL_CHOICED:
			ballChoiced((BALL_TYPE)arg);
			break;
		case (int)GlobalEvent.ADDBALL_OK:
			okButtonTouched();
			break;
		case (int)GlobalEvent.ADDBALL_BACK:
			backButtonTouched();
			break;
		default:
			break;
		}
		
		return;
	}
}

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The windows GameStateManager loads over a scene, and the loading scene between title and stage select.
public static class WindowScenes
{
	public static void Register()
	{
		EngineHost.RegisterScene("StageClearWindow", StageClearWindow);
		EngineHost.RegisterScene("StageFailedWindow", StageFailedWindow);
		EngineHost.RegisterScene("AddBallWindow", AddBallWindow);
		EngineHost.RegisterScene("AddBallConfirmWindow", AddBallConfirmWindow);
		EngineHost.RegisterScene("PauseWindow", PauseWindow);
		EngineHost.RegisterScene("Option1Window", () => OptionWindow("Option1Window", "Option1WindowManager", false));
		EngineHost.RegisterScene("Option2Window", () => OptionWindow("Option2Window", "Option2WindowManager", true));
		EngineHost.RegisterScene("ItemShopWindow", ItemShopWindow);
		EngineHost.RegisterScene("BuyItemConfirmWindow", BuyItemConfirmWindow);
		EngineHost.RegisterScene("CoinShopWindow", CoinShopWindow);
		EngineHost.RegisterScene("AddHeartWindow", AddHeartWindow);
		EngineHost.RegisterScene("ErrorWindow", ErrorWindow);
		EngineHost.RegisterScene("TipsWindow", TipsWindow);
		EngineHost.RegisterScene("TipsListWindow", TipsListWindow);
		EngineHost.RegisterScene("TitleScene", TitleScene);
		EngineHost.RegisterScene("Title_Goto_StageSelect", TitleGotoStageSelect);
	}

	// Plays the part of a window scene's PlayMaker FSM where the code has no manager class: it
	// enters its first state's action when the window opens, carries out the window's button
	// events through GameStateManager, and once the window is closed it sends the window's END
	// event (StageManager resumes or goes on from it).
	public class WindowFsm : MonoBehaviour
	{
		public int endEvent;
		public HutongGames.PlayMaker.FsmStateAction enter;
		public Dictionary<int, Action<WindowFsm>> actions = new Dictionary<int, Action<WindowFsm>>();
		bool closing;

		void Start()
		{
			if (enter != null) {
				enter.OnEnter();
			}
		}

		void OnEnable()
		{
			Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent += fsmEventListner;
		}

		// Hidden under a shop it only stops listening; closed, it sends END.
		void OnDisable()
		{
			if (Singleton<FsmEventConnection>.Instance) {
				Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent -= fsmEventListner;
				if (closing && endEvent != 0) {
					Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(endEvent, 0);
				}
			}
		}

		void fsmEventListner(int eventID, int arg)
		{
			Action<WindowFsm> action;
			if (actions.TryGetValue(eventID, out action)) {
				action(this);
			}
		}

		// GameStateManager pops the window at once when it is the top; only then is it closing.
		public void close()
		{
			int count = Singleton<GameStateManager>.Instance.sceneStackCount();
			Singleton<GameStateManager>.Instance.closeTopWindow(gameObject);
			closing = Singleton<GameStateManager>.Instance.sceneStackCount() < count;
		}

		// Closes once the window now on top of this one has closed.
		public void closeAfterTop()
		{
			StartCoroutine(waitTopClosed(Singleton<GameStateManager>.Instance.sceneStackCount()));
		}

		IEnumerator waitTopClosed(int count)
		{
			while (Singleton<GameStateManager>.Instance.sceneStackCount() >= count) {
				yield return null;
			}
			close();
		}
	}

	// The item shop FSM's part for one pack's buy button: the confirm window asks to buy the pack.
	public class ItemPackButton : MonoBehaviour
	{
		public PURCHASE_ITEM_PACK pack;

		void buy()
		{
			State.dispBuyItemConfirmWindow(pack);
		}
	}

	static GameStateManager State { get { return Singleton<GameStateManager>.Instance; } }

	static GameObject Root(string name, string tag, params Type[] components)
	{
		return Build.Tagged(Build.Obj(name, null, components), tag);
	}

	// A window root with its manager and the panel that blocks touches while it is not on top.
	static GameObject Managed(string name, string tag)
	{
		GameObject root = Root(name, tag);
		Build.Path(root, "GUI/UnableNGUITouchPanel", typeof(BoxCollider));
		return root;
	}

	// A window the code has no manager for: DummyScene and the FSM's part.
	static WindowFsm Dummy(string name, string tag, int endEvent)
	{
		WindowFsm fsm = Root(name, tag, typeof(DummyScene), typeof(WindowFsm)).GetComponent<WindowFsm>();
		fsm.endEvent = endEvent;
		return fsm;
	}

	// A button that sends its FSMIDtoName event, and what the window's FSM does on it.
	static void On(WindowFsm fsm, string button, int eventId, Action<WindowFsm> action)
	{
		Scenes.Button(fsm.gameObject, "GUI/" + button, eventId);
		fsm.actions[eventId] = action;
	}

	static void Retry(WindowFsm fsm)
	{
		State.loadingRetryStageScene(ended => { if (ended) State.gotoStageRetry(false); });
	}

	static void StageSelect(WindowFsm fsm)
	{
		State.loadingStageSelectScene(ended => { if (ended) State.gotoStageSelectScene(); });
	}

	// Loaded hidden with the stage; StageClearWindowManager shows it on the clear.
	static void StageClearWindow()
	{
		GameObject root = Managed("StageClearWindow", "StageClearWindowManager");
		for (int i = 1; i <= 3; i++) {
			Build.Path(root, "GUI/Items/Frame/Stars/Star" + i, typeof(UISprite));
		}
		Build.Path(root, "GUI/Items/Frame/ScoreLabel", typeof(UILabel));
		Build.Path(root, "GUI/Items/Frame/HighScore");
		Scenes.Button(root, "GUI/Items/Frame/RetryButton", 902);
		Scenes.Button(root, "GUI/Items/Frame/NextButton", 903);
		root.AddComponent<StageClearWindowManager>();
	}

	static void StageFailedWindow()
	{
		WindowFsm fsm = Dummy("StageFailedWindow", "StageFailedWindowManager", 1001);
		On(fsm, "RetryButton", 1002, Retry);
		On(fsm, "StageSelectButton", 1003, StageSelect);
	}

	// Out of balls: choose a ball (the confirm window buys it) or give up. Its END tells
	// StageManager to add the bought ball or fail the stage.
	static void AddBallWindow()
	{
		WindowFsm fsm = Dummy("AddBallWindow", "AddBallWindowManager", 1101);
		On(fsm, "HiyokoButton", 1102, f => State.dispAddBallConfirmWindow());
		On(fsm, "GiveUpButton", 1103, f => f.close());
		fsm.actions[1205] = f => f.closeAfterTop();
	}

	static void AddBallConfirmWindow()
	{
		GameObject root = Managed("AddBallConfirmWindow", "ConfirmAddBallWindowManager");
		GameObject play = Build.Path(root, "GUI/Items/Window2/AddPlay", typeof(UISprite), typeof(BoxCollider), typeof(Animator), typeof(AddBallPlayButton));
		foreach (BALL_TYPE type in Enum.GetValues(typeof(BALL_TYPE))) {
			if (type == BALL_TYPE.NONE) {
				continue;
			}
			GameObject ball = Build.Path(root, "GUI/Items/Window2/BallList/" + type, typeof(BoxCollider), typeof(Animator), typeof(ChoiceBallIdentification));
			ball.GetComponent<ChoiceBallIdentification>().ballType = type;
			ball.AddComponent<ChoiceBallButton>();
			Build.Path(ball, "Label", typeof(UILabel));
			Build.Path(ball, "Check");
		}
		Build.Path(root, "GUI/Items/Window2/Hiyoko Explanation", typeof(UILabel));
		Scenes.Button(root, "GUI/Items/Window2/BackButton", 1204);
		root.AddComponent<AddBallConfirmWindowManager>();
	}

	// Its END resumes the stage that the pause button paused.
	static void PauseWindow()
	{
		WindowFsm fsm = Dummy("PauseWindow", "PauseWindowManager", 801);
		On(fsm, "RetryButton", 802, Retry);
		On(fsm, "StageSelectButton", 803, StageSelect);
		On(fsm, "OptionButton", 804, f => State.dispOption1Window());
		On(fsm, "ShopButton", 805, f => State.dispItemShopWindow());
		On(fsm, "BackButton", 806, f => f.close());
	}

	// Option1 is the title's (and the pause's), Option2 the stage select's with the way back to the title.
	static void OptionWindow(string name, string tag, bool titleBack)
	{
		WindowFsm fsm = Dummy(name, tag, 301);
		On(fsm, "BGMButton", 302, f => {
			Singleton<AudioManager>.Instance.setBGMOnOff(!Singleton<AudioManager>.Instance.isBGMOn());
			Singleton<SaveManager>.Instance.saveBGM(Singleton<AudioManager>.Instance.isBGMOn());
		});
		On(fsm, "SEButton", 303, f => {
			Singleton<AudioManager>.Instance.setSEOnOff(!Singleton<AudioManager>.Instance.isSEOn());
			Singleton<SaveManager>.Instance.saveSE(Singleton<AudioManager>.Instance.isSEOn());
		});
		if (titleBack) {
			On(fsm, "TitleBackButton", 306, f => State.loadingTitleScene(ended => { if (ended) State.gotoTitleScene(); }));
		}
		On(fsm, "BackButton", 307, f => f.close());
	}

	// Its END ends a pause that the stage's shop button made. Each item pack's buy button, named
	// after the pack, asks the confirm window to buy it.
	static void ItemShopWindow()
	{
		WindowFsm fsm = Dummy("ItemShopWindow", "ItemShopWindowManager", 1401);
		On(fsm, "ReturnButton", 1402, f => f.close());
		On(fsm, "CoinShopButton", 1403, f => State.dispCoinShopWindow());
		foreach (PURCHASE_ITEM_PACK pack in Enum.GetValues(typeof(PURCHASE_ITEM_PACK))) {
			if (pack >= PURCHASE_ITEM_PACK.ATOMICBOMB_ITEM_1) {
				GameObject buy = Build.Path(fsm.gameObject, "GUI/Packs/" + pack, typeof(BoxCollider), typeof(Animator), typeof(NGUIButtonCallMeth), typeof(ItemPackButton));
				buy.GetComponent<ItemPackButton>().pack = pack;
				buy.GetComponent<NGUIButtonCallMeth>().clickEvents.Add(new EventDelegate(buy.GetComponent<ItemPackButton>(), "buy"));
			}
		}
	}

	static void BuyItemConfirmWindow()
	{
		GameObject root = Managed("BuyItemConfirmWindow", "ConfirmBuyItemWindowManager");
		Scenes.Button(root, "GUI/Items/Window/OKButton", 1502);
		Scenes.Button(root, "GUI/Items/Window/BackButton", 1503);
		root.AddComponent<BuyItemConfirmWindowManager>();
	}

	// Each pack carries its id; its buy button sends COINSHOP_WINDOW/BUY_COIN with it.
	static void CoinShopWindow()
	{
		WindowFsm fsm = Dummy("CoinShopWindow", "CoinShopWindowManager", 1301);
		On(fsm, "ReturnButton", 1302, f => f.close());
		foreach (PurchaseCoinPackEnum pack in Enum.GetValues(typeof(PurchaseCoinPackEnum))) {
			if (pack == PurchaseCoinPackEnum.None) {
				continue;
			}
			Build.Path(fsm.gameObject, "GUI/Packs/" + pack, typeof(CoinShopPackIdentification)).GetComponent<CoinShopPackIdentification>().purchaseID = pack;
			Build.Path(fsm.gameObject, "GUI/Packs/" + pack + "/BuyButton", typeof(BoxCollider), typeof(Animator), typeof(CoinBuyButton));
		}
	}

	// Buying a heart is the ADDHEART pack, asked through the item confirm window.
	static void AddHeartWindow()
	{
		WindowFsm fsm = Dummy("AddHeartWindow", "AddHeartWindowManager", 501);
		On(fsm, "BuyButton", 502, f => State.dispBuyItemConfirmWindow(PURCHASE_ITEM_PACK.ADDHEART));
		On(fsm, "BackButton", 503, f => f.close());
	}

	static void ErrorWindow()
	{
		GameObject root = Managed("ErrorWindow", "ErrorWindowManager");
		Build.Path(root, "GUI/Items/Window/Title", typeof(UILabel));
		Build.Path(root, "GUI/Items/Window/Message", typeof(UILabel));
		Scenes.Button(root, "GUI/Items/Window/OKButton", 1602);
		root.AddComponent<ErrorWindowManager>();
	}

	static void TipsWindow()
	{
		GameObject root = Managed("TipsWindow", "TipsWindowManager");
		Build.Path(root, "GUI/Items/Window/Tips", typeof(SpriteRenderer));
		Scenes.Button(root, "GUI/Items/Window/BackButton", 1702);
		root.AddComponent<TipsWindowManager>();
	}

	// Shares the tips window's tag.
	static void TipsListWindow()
	{
		GameObject root = Managed("TipsListWindow", "TipsWindowManager");
		Build.Path(root, "GUI/Items/Window/List");
		Scenes.Button(root, "GUI/Items/Window/BackButton", 1702);
		root.AddComponent<TipsListWindowManager>();
	}

	// The title, where the game begins (and Option2's title button returns): its music plays, start
	// goes to stage select through the loading scene; the title's balls fall and dive.
	static void TitleScene()
	{
		WindowFsm fsm = Dummy("TitleManager", "TitleManager", 0);
		fsm.enter = new HutongGames.PlayMaker.Actions.PlayBGMAction { bgmTag = BGM_TAG.TITLE };
		On(fsm, "StartButton", 202, f => State.gotoStageSelectFromTitle());
		On(fsm, "OptionButton", 203, f => State.dispOption1Window());
		Scenes.MainCamera();
		for (int i = 0; i < 3; i++) {
			GameObject ball = Build.Obj("TitleBall" + i, null, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Title_PrecipitateBall), typeof(testshoot));
			ball.transform.position = new Vector3(-3f + 3f * i, 5f, 0f);
			ball.GetComponent<testshoot>().pow = new Vector2(1f - i, 0f);
		}
		GameObject ground = Build.Tagged(Build.Obj("Ground", null, typeof(BoxCollider2D)), "Ground");
		ground.transform.position = new Vector3(0f, -5f, 0f);
		ground.GetComponent<BoxCollider2D>().size = new Vector2(20f, 1f);
	}

	static void TitleGotoStageSelect()
	{
		Root("TitleGotoStageSelectManager", "TitleGotoStageSelectManager", typeof(TitleGotoStageSelectManager));
	}
}

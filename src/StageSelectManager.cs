/*
 * Runs the stage-select scene. On enable it sends FSM event 400 and listens for menu events
 * 402–407 that open windows or boards; on disable it unsubscribes and sends 401. Start puts the
 * SelectIconMove icon on the highest or last played stage and centres the camera on it. Touch
 * callbacks from StageSelectTouches reach ScrollMoveCamera only while touchEnable is set. After
 * play, currentStageRetry and currentStageClearNext consume GameStateManager.clearedData, play the
 * clear motion and, on a first clear, walk the icon to the next stage and unlock it.
 */
using UnityEngine;
using System.Collections;

public class StageSelectManager : MonoBehaviour, ISceneManager{

	/// <summary>
	/// カメラ制御
	/// </summary>
	Camera2DFollow camFollow;
	ScrollMoveCamera camScroll;

	/// <summary>
	/// タッチ管理
	/// </summary>
	private StageSelectTouches touches;

	/// <summary>
	/// ヒヨコ管理
	/// </summary>
	private SelectIconMove stageSelectIcon;

	/// <summary>
	/// Set while the retry or clear coroutine runs. While it is set, setToucheEnable refuses
	/// changes and returns false, so sceneIsTop cannot turn input back on mid-motion.
	/// </summary>
	private bool onAnimation;

	/// <summary>
	/// Checked by the FSM listener, touch and drag forwarding, the back key and both motion entry
	/// points.
	/// </summary>
	private bool touchEnable = true;

	public float stageEffectWaitTime = 1.5f; // stageクリアしてからEffectをまつ時間
	public float retryWindowWaitTime = 0.5f; // stage retry してからリトライウィンドウをだすまでの待ち時間

	void OnEnable () {
		Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(400, 0);
		Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent += fsmEventListner;
	}

	void OnDisable () {
		if (Singleton<FsmEventConnection>.Instance) {
			Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent -= fsmEventListner;
			Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(401, 0);
		}
	}

	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake(){
		camFollow = Camera.main.GetComponent<Camera2DFollow>();
		camScroll = Camera.main.GetComponent<ScrollMoveCamera>();
		touches = transform.FindChild("TouchManager").GetComponent<StageSelectTouches>();
		stageSelectIcon = GetComponent<SelectIconMove>();
	}

	// Use this for initialization
	void Start () {
		Singleton<AudioManager>.Instance.fadeSwitchBGM(BGM_TAG.STAGE_SELECT, 0.2f);

		// A previous scene of "None" puts the icon on maxStageNum and shows the login bonus. Any
		// other scene puts it on playStageNum.
		if (Singleton<GameStateManager>.Instance.preSceneName == "None") {
			int maxStage = Singleton<GameStateManager>.Instance.maxStageNum;
			stageSelectIcon.setPosition(maxStage);
			Singleton<LoginBonusManager>.Instance.showLoginBonus();
		} else {
			int playStage = Singleton<GameStateManager>.Instance.playStageNum;
			stageSelectIcon.setPosition(playStage);
		}

		// Runs after setPosition so the camera centres horizontally on the icon's new position,
		// keeping y and z.
		Vector3 c = Camera.main.transform.position;
		Camera.main.transform.position = new Vector3(stageSelectIcon.iconSprite.position.x, c.y, c.z);
		Singleton<CoinShopManager>.Instance.coinshopStart();
	}

	public void sceneIsTop(bool istop) {
		setToucheEnable(istop);
		if (istop) {
			Singleton<CommonGUI>.Instance.showCoinView(true, true, true);
			Singleton<CommonGUI>.Instance.showHeartView(true, true, true);
		} else {
			Singleton<CommonGUI>.Instance.showCoinView(true, true, false);
			Singleton<CommonGUI>.Instance.showHeartView(true, true, false);
		}
	}

	public void androidBackKeyPushed() {
		if (!touchEnable) {
			return;
		}
		// just exit
		Singleton<GameStateManager>.Instance.applicationQuit();
	}

	public void showADs() {
		Singleton<ShowADsManager>.Instance.hideBanner();
		Singleton<ShowADsManager>.Instance.hideIcons();
	}


	/// <summary>
	/// Enabling touch activates the StageSelectTouches object and turns off the NGUI and 2D blocker
	/// colliders. Disabling does the reverse.
	/// </summary>
	public bool setToucheEnable(bool enable) {
		if (onAnimation) {
			return false;
		}
		touchEnable = enable;
		touches.gameObject.SetActive(enable);
		Transform nguiTouchPanel = transform.FindChild("GUI/UnableNGUITouchPanel");
		nguiTouchPanel.GetComponent<BoxCollider>().enabled = !enable;
		Transform boxTouchPanel = transform.FindChild("Unable2DTouchPanel");
		boxTouchPanel.GetComponent<BoxCollider2D>().enabled = !enable;

		return true;
	}



	/// <summary>
	/// retryボタンをおしたときにstageをまたプレイできるようにするモーション
	/// </summary>
	public void currentStageRetry() {

		if (!touchEnable) {
			return;
		}

		StartCoroutine(stageRetryMotion());

	}
	
	private IEnumerator stageRetryMotion() {

		// 表示を戻す
		Singleton<CommonGUI>.Instance.showCoinView(true, true, false);
		Singleton<CommonGUI>.Instance.showHeartView(true, true, false);

		// Must come before onAnimation is set, since setToucheEnable ignores calls while a motion
		// runs.
		setToucheEnable(false);
		onAnimation = true;

		// clear データとっとく
		int stageNum = Singleton<GameStateManager>.Instance.playStageNum;
		GameStateManager.StageClearedData clearData = Singleton<GameStateManager>.Instance.clearedData;
		Singleton<GameStateManager>.Instance.clearedData = null;

		yield return 0;

		// stage リトライモーション
		if (clearData.firstClear || clearData.firstCompStar) {

			// 今プレイしてたstageを探す
			Transform stages = this.gameObject.transform.FindChild("Stages");
			StageButton currentStage = null;
			// Searches the Stages children for the button whose myStageNum matches the played
			// stage.
			foreach(Transform stage in stages) {
				currentStage = stage.GetComponent<StageButton>(); 
				if (stageNum == currentStage.myStageNum) {
					break;
				}
			}
			if (currentStage == null) {
				Debug.Log("can not find stage");
				yield break;
			}

			currentStage.stageClear();

			yield return new WaitForSeconds(stageEffectWaitTime);
		}
		
		// Then opens the start window for the same stage. The total wait is retryWindowWaitTime,
		// plus stageEffectWaitTime when the clear motion ran.
		yield return new WaitForSeconds(retryWindowWaitTime);

		Singleton<GameStateManager>.Instance.dispStartStageWindow(stageNum);
		onAnimation = false;
	}


	/// <summary>
	/// stageクリアしてscenePiyokoにつんのモーションをする
	/// </summary>
	public void currentStageClearNext() {

		if (!touchEnable) {
			return;
		}

		StartCoroutine(stageClearNextMotion());
	}
	
	private IEnumerator stageClearNextMotion() {

		// 表示を戻す
		Singleton<CommonGUI>.Instance.showCoinView(true, true, false);
		Singleton<CommonGUI>.Instance.showHeartView(true, true, false);

		setToucheEnable(false);
		onAnimation = true;

		// clear データとっとく
		int stageNum = Singleton<GameStateManager>.Instance.playStageNum;
		GameStateManager.StageClearedData clearData = Singleton<GameStateManager>.Instance.clearedData;
		Singleton<GameStateManager>.Instance.clearedData = null;

		yield return 0;

		// When the next stage's start window opens, touch stays disabled and the coin and heart
		// views keep their non-top state at the end.
		bool dispStartStageWindow = false;

		// stage menu 移動モーション
		if (clearData.firstClear || clearData.firstCompStar) {

			// 今プレイしてたstageを探す
			Transform stages = this.gameObject.transform.FindChild("Stages");
			StageButton currentStage = null;
			foreach(Transform stage in stages) {
				currentStage = stage.GetComponent<StageButton>(); 
				if (stageNum == currentStage.myStageNum) {
					break;
				}
			}
			if (currentStage == null) {
				Debug.Log("can not find stage");
				yield break;
			}

			yield return 0;

			currentStage.stageClear();

			yield return new WaitForSeconds(stageEffectWaitTime);
		}

		// stageを開放したら、次のstageに移動してそれを開放。
		if (clearData.firstClear) {
			// The icon walks to stageNum+1, and the loop yields each frame until isMoving clears.
			// That button then plays its unlock motion, and its start window opens after
			// stageEffectWaitTime.
			if (stageNum < Singleton<LevelManager>.Instance.maxStageNumber()) {
				stageSelectIcon.move(stageNum+1);
				while(stageSelectIcon.isMoving) {
					yield return 0;
				}
				Transform stages = this.gameObject.transform.FindChild("Stages");
				foreach(Transform stage in stages) {
					if (stageNum+1 == stage.GetComponent<StageButton>().myStageNum) {
						stage.GetComponent<StageButton>().playableStage();
						break;
					}
				}

				yield return new WaitForSeconds(stageEffectWaitTime);

				// 次のステージスタートウィンドウ
				Singleton<GameStateManager>.Instance.dispStartStageWindow(stageNum+1);
				dispStartStageWindow = true;
			} else {
				onAnimation = false;
				Singleton<CommonGUI>.Instance.showCoinView(true, true, true);
				Singleton<CommonGUI>.Instance.showHeartView(true, true, true);
				setToucheEnable(true);
				yield return 0;
			}
		}

		onAnimation = false;
		if (!dispStartStageWindow) {
			Singleton<CommonGUI>.Instance.showCoinView(true, true, true);
			Singleton<CommonGUI>.Instance.showHeartView(true, true, true);
			setToucheEnable(true);
			yield return 0;
		}
	}

	/// ステージ開始ウィンドウ
	private void openStartStageWindow(int stageNum) {
		Singleton<GameStateManager>.Instance.dispStartStageWindow(stageNum);
	}

	/// オプションウィンドウ
	private void openOptionWindow() {
		Singleton<GameStateManager>.Instance.dispOption2Window();
	}

	/// アイテムショップ
	private void openItemShopWindow() {
		Singleton<GameStateManager>.Instance.dispItemShopWindow();
	}

	/// ランキングビュー
	private void openRankingView() {
		Singleton<RankingManager>.Instance.viewRankingBoard();
	}
	private void openTwitterRankingView() {
		Singleton<RankingManager>.Instance.viewRankingBoardTwitter();
	}

	/// アチーブメント
	private void openAchievementView() {
		Singleton<PiyogolfAchievementManager>.Instance.viewAchievementBoard();
	}

	/// <summary>
	/// ステージに移動するメソッド
	/// </summary>
	/// <param name="stageNum">Stage number.</param>
	public void gotoStage(int stageNum){
		// Turns Camera2DFollow back on, which onDragging switches off, before the icon moves.
		camFollow.enabled = true;
		stageSelectIcon.move(stageNum);
	}

	/// <summary>
	/// イベントのリスナー実装
	/// </summary>
	/// <param name="eventID">Event I.</param>
	/// <param name="arg">Argument.</param>
	public void fsmEventListner(int eventID, int arg){
		// Menu events are dropped while touch is disabled, e.g. during a motion or after
		// sceneIsTop(false).
		if (!touchEnable) {
			return;
		}
		switch (eventID) {
		// stage menu stage select
		case 402:
			openStartStageWindow(arg);
			break;
		// stage menu option
		case 403:
			openOptionWindow();
			break;

		// stage menu itemshop
		case 404:
			openItemShopWindow();
			break;

		// stage menu ranking
		case 405:
			openRankingView();
			break;
		case 406:
			openTwitterRankingView();
			break;

		// stage menu achievement
		case 407:
			openAchievementView();
			break;
		}

	}
	
	public void onTouchDown(Vector2 pos) {
		if (!touchEnable) {
			return;
		}
		camScroll.onTouchDown(pos);
	}
	
	public void onTouchUp(Vector2 pos) {
		if (!touchEnable) {
			return;
		}
		camScroll.onTouchUp(pos);
	}

	public void onDragging(Vector2 pos, Vector2 delta) {
		if (!touchEnable) {
			return;
		}
		// Dragging hands the camera to manual scrolling by turning off Camera2DFollow until
		// gotoStage turns it on again.
		camFollow.enabled = false;

		camScroll.onDragging(pos, delta);
	}
}

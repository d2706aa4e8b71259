/*
 * Builds a stage from level data and then runs its play as a state machine, relaying gameplay and
 * touch notifications to subscribers through C# events. Start calls buildStage. That either reuses
 * an object already tagged "Level" or loads one, attaches the main and sub mission checkers with
 * their icon displays, adds the balls, resets the score and starts the intro camera move. Other
 * components call the public on* methods, which update stageState and raise the matching event.
 * The clear, fail, lost-all, stopped, hole-in, OB and water-hazard steps are deferred by
 * waitForPauseEnd coroutines until the state leaves PAUSE. Commands from the FSM bridge arrive
 * through fsmEventListner and open the pause or shop window or settle the add-ball choice. Pausing
 * freezes each Rigidbody2D below this object and records its state in three queues, and resuming
 * restores them in the same traversal order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StageManager : MonoBehaviour, ISceneManager
{
    /*-- delegate event --*/
    public delegate void StageStartHandler();
    public delegate void StageCameraMoveBeginHandler();
    public delegate void StageCameraMoveEndHandler();
    public delegate void StageRestartHandler();
    public delegate void StageClearHandler();
    public delegate void StageClearBonusHandler();
    public delegate void LostAllBallHandler();
    public delegate void AddBallAndPlayHandler();
    public delegate void StageFailedHandler();
    public delegate void StagePauseHandler(bool paused);
    public delegate void PlayerSpawnHandler(GameObject player);
    public delegate void PlayerDragStartHandler(GameObject player);
    public delegate void PlayerDraggingHandler(Vector2 pos, Vector2 delta);
    public delegate void PlayerDragEndHandler(Vector2 pos);
    public delegate void PlayerShootHandler(GameObject player, Vector2 shoot);
    public delegate void PlayerShootCancelHandler();
    public delegate void PlayerStoppedHandler(GameObject player, string onGroundTag, Vector2 pos, Vector2 normal);
    public delegate void ChangePlayerSelectHandler(BALL_TYPE type);
    public delegate void UseSpecialItemHandler(SPECIAL_ITEMS item);
    public delegate void UseSpecialItemEffectEndHandler(SPECIAL_ITEMS item);
    public delegate void PlayerHoleInHandler(GameObject player);
    public delegate void PlayerOBHandler(GameObject player);
    public delegate void PlayerWaterHazardHandler(GameObject player);
    public delegate void BallLostPopEndHandler();

    public delegate void BreakObjectHandler(GameObject obj);
    public delegate void BreakEnemyHandler(GameObject obj);
    public delegate void GetStarItemHandler(GameObject obj);
    public delegate void GetLemonItemHandler(GameObject obj);
    public delegate void ThroughRainbowGateHandler(int order);
    public delegate void HoleAppearanceHandler();

    public delegate void TouchDownHandler(Vector2 pos);
    public delegate void TouchUpHandler(Vector2 pos);
    public delegate void PinchStartHandler(Vector2 pos1, Vector2 pos2);
    public delegate void PinchingHandler(Vector2 pos1, Vector2 pos2, float magnitude);
    public delegate void PinchEndHandler();
    public delegate void DraggingHandler(Vector2 pos, Vector2 delta);

    /* event */
    public event StageStartHandler onStageStartEvent;
    public event StageCameraMoveBeginHandler onStageCameraMoveBeginEvent;
    public event StageCameraMoveEndHandler onStageCameraMoveEndEvent;
    public event StageRestartHandler onStageRestartEvent;
    public event StageClearHandler onStageClearEvent;
    public event StageClearBonusHandler onStageClearBonusEvent;
    public event LostAllBallHandler onLostAllBallEvent;
    public event AddBallAndPlayHandler onAddBallAndPlayEvent;
    public event StageFailedHandler onStageFailedEvent;
    public event StagePauseHandler onStagePauseEvent;
    public event PlayerSpawnHandler onPlayerSpawnEvent;
    public event PlayerDragStartHandler onPlayerDragStartEvent;
    public event PlayerDraggingHandler onPlayerDraggingEvent;
    public event PlayerDragEndHandler onPlayerDragEndEvent;
    public event PlayerShootHandler onPlayerShootEvent;
    public event PlayerShootCancelHandler onPlayerShootCancelEvent;
    public event PlayerStoppedHandler onPlayerStoppedEvent;
    public event ChangePlayerSelectHandler onChangePlayerSelectEvent;
    public event UseSpecialItemHandler onUseSpecialItemEvent;
    public event UseSpecialItemEffectEndHandler onUseSpecialItemEffectEndEvent;
    public event PlayerHoleInHandler onPlayerHoleInEvent;
    public event PlayerOBHandler onPlayerOBEvent;
    public event PlayerWaterHazardHandler onPlayerWaterHazardEvent;
    public event BallLostPopEndHandler onBallLostPopEndEvent;
    public event BreakObjectHandler onBreakObjectEvent;
    public event BreakEnemyHandler onBreakEnemyEvent;
    public event GetStarItemHandler onGetStarItemEvent;
    public event GetLemonItemHandler onGetLemonItemEvent;
    public event ThroughRainbowGateHandler onThroughRainbowGateEvent;
    public event HoleAppearanceHandler onHoleAppearanceEvent;
    public event TouchDownHandler onTouchDownEvent;
    public event TouchUpHandler onTouchUpEvent;
    public event PinchStartHandler onPinchStartEvent;
    public event PinchingHandler onPinchingEvent;
    public event PinchEndHandler onPinchEndEvent;
    public event DraggingHandler onDraggingEvent;

    /*--*/

    enum STAGE_STATE
    {
        /// <summary>
        /// NONE is used only as the "nothing saved" value of pausePreState. The other states follow
        /// from zero in declaration order.
        /// </summary>
        NONE = -1,
        CAMERA_MOVING,
        WAIT,
        DRAG,
        SHOOT,
        STOPPED,
        HOLEIN,
        OB,
        WATERHAZERD,
        PAUSE,
        USE_SPECIALITEM,
        BALL_LOST,

    }
    [SerializeField]
    private float ballLostWaitTime = 1.0f;
    [SerializeField]
    private float ballTouchRadius = 0.8f;
    /// <summary>
    /// State in effect when a pause began. gamePause restores it on resume and then sets it back to
    /// NONE.
    /// </summary>
    private STAGE_STATE pausePreState = STAGE_STATE.NONE;

    /// <summary>
    /// Both are fetched in Awake from this same GameObject, so they are ready before buildStage
    /// uses them in Start.
    /// </summary>
    private LevelScore levelScore;
    private BallsManager ballManager;

    [SerializeField]
    private STAGE_STATE stageState;
    /// <summary>
    /// Created by buildStage and passed together to BonusEvents.bonusUp when the stage is cleared.
    /// A sub mission with an unknown type is left null.
    /// </summary>
    private IMainMissionChecker mainMission;
    private ISubMissionChecker subMission1;
    private ISubMissionChecker subMission2;
    /// <summary>
    /// Copied from GameStateManager.playStageNum in buildStage and later used to look up the stage
    /// BGM.
    /// </summary>
    private int stageNum;
    /// <summary>
    /// Remembers which path paused the game. closedPauseWindow resumes only if the pause button
    /// paused it, and closeItemShopWindow only if the shop did, so one window's close cannot end
    /// the other's pause.
    /// </summary>
    private bool pauseOnPauseButton;
    private bool pauseOnShopButton;
    /// <summary>
    /// False until the first onPlayerShoot. It gates the one-time heart use and decides whether the
    /// back key leaves the stage or opens the pause window.
    /// </summary>
    private bool firstBallShooted;

    /// <summary>
    /// Records why the last nextShoot returned false. addBallAndPlay reads it after the player
    /// picks an extra ball.
    /// </summary>
    private enum BallLostReasonType {
        NONE,
        NO_HOLEIN,
        OB
    }

    private BallLostReasonType lostReason;
    /// <summary>
    /// Set by SM_ADDBALL_INFO and read by SM_ADDBALL_NO. BALL_TYPE.NONE there means no ball was
    /// chosen, so the stage fails.
    /// </summary>
    private BALL_TYPE addBallChoiced;

    // ポーズ中に退避しておくRigidbody2Dの状態。
    private Queue<bool> pauseIsKinematic = new Queue<bool>();
    /// <summary>
    /// The three queues are filled in step, one entry each per Rigidbody2D, in the depth-first
    /// order of pauseChildrenRigidbody.
    /// </summary>
    private Queue<Vector2> pauseVelocity = new Queue<Vector2>();
    private Queue<float> pauseAngular = new Queue<float>();

    /// <summary>
    /// gamePause compares against this flag so that a repeated pause or resume request does not
    /// save or restore state a second time.
    /// </summary>
    [HideInInspector]
    public bool isGamePause; // IsGamePause()を用意する手間をはぶいた。


	/// <summary>
	/// Awake runs before OnEnable and Start, so the state is CAMERA_MOVING and the components are
	/// cached before the FSM start event is sent and before buildStage runs.
	/// </summary>
	private void Awake()
	{
		stageState = STAGE_STATE.CAMERA_MOVING;
		levelScore = GetComponent<LevelScore>();
		ballManager = GetComponent<BallsManager>();
		MyCoroutine.stop();
		MyCoroutine.resume();

	}

	// Use this for initialization
	void Start ()
    {
        // buildStage returns false on a bad stage number, missing level data, an empty level name,
        // an unmatched pre-built level or a failed load.
        bool result = buildStage();
        if(!result)
        {
            // ステージの読み込みに失敗した場合、StageSelectに戻る。
            StartCoroutine(retryFromStageSelect());
            // The analytics singleton is optional here. The exception report is skipped when there
            // is no instance.
            if (Singleton<AnalyticsManager>.Instance != null)
                Singleton<AnalyticsManager>.Instance.sendException("StageBuildFailed", true);
            return;
        }
	}

    // The stage scene's own load ends a frame after Start; stage select is loaded after it.
    IEnumerator retryFromStageSelect()
    {
        // Yields one frame before asking GameStateManager to load.
        yield return 0;
        // gotoStageRetry is called only when the load callback reports true. A false result leaves
        // the scene as it is.
        Singleton<GameStateManager>.Instance.loadingRetryStageScene(loaded => { if (loaded) Singleton<GameStateManager>.Instance.gotoStageRetry(false); });
    }

    /// <summary>
    /// Runs after Awake and before Start on the first enable, so SM_STAGE_START goes out before
    /// buildStage has built anything.
    /// </summary>
    void OnEnable()
    {
        Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(BaseEventEnum.SM_STAGE_START, 0);

        // イベントリスナーを登録
        Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent += fsmEventListner;
    }

    /// <summary>
    /// The unsubscribe is skipped when the singleton instance no longer exists.
    /// </summary>
    void OnDisable()
    {
        // イベントリスナー解除
        if(Singleton<FsmEventConnection>.Instance)
            Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent -= fsmEventListner;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // MoveBonus is added once per frame for as long as the state is SHOOT. For example, 90
        // frames of movement add 90 × MoveBonus, so the total depends on how many frames pass and
        // not on seconds.
        if (stageState == STAGE_STATE.SHOOT)
            levelScore.addScore(ScoreDefined.MoveBonus);
	}


    /// <summary>
    /// Validates the level data, builds or reuses the level, sets up the missions and their icons,
    /// adds the balls, resets the score, starts the BGM and the intro camera move, and raises
    /// onStageStart. It returns true only when every step is reached.
    /// </summary>
    bool buildStage()
    {
        stageNum = Singleton<GameStateManager>.Instance.playStageNum;

        // ステージ番号不正
        if (stageNum <= 0)
        {
            Debug.Log("StageManager build Error : StageNum <= 0 ");
            return false;
        }

        // レベルデータ取得
        LevelData data = Singleton<LevelManager>.Instance.getStageLevelData(stageNum);
        if(data == null)
        {
            Debug.Log("StageManager build Error : levelData failed");
            return false;
        }

        // ステージビルド
        if(data.levelName == string.Empty)
        {
            Debug.Log("StageManager build Error : levelData LevelName failed [" + data.levelName + "]");
            return false;
        }

        //すでにビルドされたステージを使う場合は、早期リターンする。
        GameObject levelObj = GameObject.FindGameObjectWithTag("Level");
        if (levelObj != null)
        {
            //すでにビルドされたステージ名が指定されたものか確認する。
            data = null;
            string stageName = levelObj.name;
            int count = Singleton<LevelManager>.Instance.maxStageNumber();
            for (int i = 1; i <= count; i++)
            {
                LevelData d = Singleton<LevelManager>.Instance.getStageLevelData(i);
                if (d == null)
                { continue; }
                if (d.levelName == stageName)
                {
                    data = d;
                    break;
                }
            }
            if(data == null)
            {
                Debug.LogError("Could not found LevelData in LevelManager [" + stageName + "]");
                return false;
            }
        }else
        {
            //ステージ生成
            if (GetComponent<StageBuildDataLoad>().load(data.levelName) == false)
            { return false; }
        }

        // ミッションアイコンを細かく指定する(#8092対応)
		GameObject missionIcon = transform.FindChild("GUI/Items/MissionIconGroup/MissionIcon").gameObject;
        string iconPrefabPath = "Prefab/Stage/MissionDisp/";
        GameObject iconPrefab = null;
        GameObject iconObj = null;

        // メインミッション
        switch (data.mainMission.type)
        {
            case MISSION_TYPE.GOLF:
                {
                    MainMission_Golf m = gameObject.AddComponent<MainMission_Golf>();
                    iconPrefab = Resources.Load(iconPrefabPath + "Main_HoleIn") as GameObject;
                    iconObj = NGUITools.AddChild(missionIcon, iconPrefab);
                    iconObj.GetComponent<DispMainmissionHoleIn>().mission = m;

                    mainMission = m;
                }
                break;
            case MISSION_TYPE.DESTROY_ENEMY:
                {
                    MainMission_DestroyAllEnemy m = gameObject.AddComponent<MainMission_DestroyAllEnemy>();
                    iconPrefab = Resources.Load(iconPrefabPath + "Main_Enemy") as GameObject;
                    iconObj = NGUITools.AddChild(missionIcon, iconPrefab);
                    iconObj.GetComponent<DispMainmissionEnemy>().mission = m;

                    mainMission = m;
                }
                break;
            case MISSION_TYPE.ITEM_COLLECTOR:
                {
                    MainMission_ItemCollector m = gameObject.AddComponent<MainMission_ItemCollector>();
                    iconPrefab = Resources.Load(iconPrefabPath + "Main_GetStar") as GameObject;
                    iconObj = NGUITools.AddChild(missionIcon, iconPrefab);
                    iconObj.GetComponent<DispMainmissionStar>().mission = m;

                    mainMission = m;
                }
                break;
            case MISSION_TYPE.SCORE_LIMIT:
                {
                    MainMission_Score m = gameObject.AddComponent<MainMission_Score>();
                    iconPrefab = Resources.Load(iconPrefabPath + "Main_Score") as GameObject;
                    iconObj = NGUITools.AddChild(missionIcon, iconPrefab);
                    iconObj.GetComponent<DispMainmissionScore>().mission = m;

                    mainMission = m;
                }
                break;
            case MISSION_TYPE.THROUGH_ORDER:
                {
                    MainMission_ThroughOrder m = gameObject.AddComponent<MainMission_ThroughOrder>();
                    iconPrefab = Resources.Load(iconPrefabPath + "Main_Rainbow") as GameObject;
                    iconObj = NGUITools.AddChild(missionIcon, iconPrefab);
                    iconObj.GetComponent<DispMainmissionRainbow>().mission = m;

                    mainMission = m;
                }
                break;
            default:
                Debug.LogError("Unknown MainMission");
                break;
        }
        // The prefix tells the main icon apart from the sub icons that share the same parent.
        iconObj.name = "Main_" + iconObj.name;
        // Each checker is initialised with the target from the level data only after it has been
        // created and wired to its display.
        mainMission.initialize(data.mainMission.target);


        // サブミッション
        for (int i = 0; i < 2; ++i)
        {
            SUB_MISSION_TYPE missionType;
            ISubMissionChecker subMission = null;
            iconObj = null;

            if (i == 0)
                missionType = data.subMission1.type;
            else
                missionType = data.subMission2.type;

            switch (missionType)
            {
                case SUB_MISSION_TYPE.DESTROY_ENEMY:
                    {
                        SubMission_DestroyEnemy m = gameObject.AddComponent<SubMission_DestroyEnemy>();
                        iconPrefab = Resources.Load(iconPrefabPath + "Sub_Enemy") as GameObject;
                        iconObj = NGUITools.AddChild(missionIcon, iconPrefab);
                        iconObj.GetComponent<DispSubmissionEnemy>().mission = m;

                        subMission = m;
                    }
                    break;
                case SUB_MISSION_TYPE.GET_STAR:
                    {
                        SubMission_GetStar m = gameObject.AddComponent<SubMission_GetStar>();
                        iconPrefab = Resources.Load(iconPrefabPath + "Sub_GetStar") as GameObject;
                        iconObj = NGUITools.AddChild(missionIcon, iconPrefab);
                        iconObj.GetComponent<DispSubmissionStar>().mission = m;

                        subMission = m;
                    }
                    break;
                case SUB_MISSION_TYPE.NO_BREAK_BLOCK:
                    {
                        SubMission_NoBreakBox m = gameObject.AddComponent<SubMission_NoBreakBox>();
                        iconPrefab = Resources.Load(iconPrefabPath + "Sub_NoBreakBox") as GameObject;
                        iconObj = NGUITools.AddChild(missionIcon, iconPrefab);
                        iconObj.GetComponent<DispSubmissionNoBreakBox>().mission = m;

                        subMission = m;
                    }
                    break;
                case SUB_MISSION_TYPE.NO_OB:
                    {
                        SubMission_NoOB m = gameObject.AddComponent<SubMission_NoOB>();
                        iconPrefab = Resources.Load(iconPrefabPath + "Sub_NoOB") as GameObject;
                        iconObj = NGUITools.AddChild(missionIcon, iconPrefab);
                        iconObj.GetComponent<DispSubmissionNoOB>().mission = m;

                        subMission = m;
                    }
                    break;
                case SUB_MISSION_TYPE.NO_SAND:
                    {
                        SubMission_NoSand m = gameObject.AddComponent<SubMission_NoSand>();
                        iconPrefab = Resources.Load(iconPrefabPath + "Sub_NoSand") as GameObject;
                        iconObj = NGUITools.AddChild(missionIcon, iconPrefab);
                        iconObj.GetComponent<DispSubmissionNoSand>().mission = m;

                        subMission = m;
                    }
                    break;
                case SUB_MISSION_TYPE.NO_WATER:
                    {
                        SubMission_NoWater m = gameObject.AddComponent<SubMission_NoWater>();
                        iconPrefab = Resources.Load(iconPrefabPath + "Sub_NoWater") as GameObject;
                        iconObj = NGUITools.AddChild(missionIcon, iconPrefab);
                        iconObj.GetComponent<DispSubmissionNoWater>().mission = m;

                        subMission = m;
                    }
                    break;
                case SUB_MISSION_TYPE.SCORE_LIMIT:
                    {
                        SubMission_Score m = gameObject.AddComponent<SubMission_Score>();
                        iconPrefab = Resources.Load(iconPrefabPath + "Sub_Score") as GameObject;
                        iconObj = NGUITools.AddChild(missionIcon, iconPrefab);
                        iconObj.GetComponent<DispSubmissionScore>().mission = m;

                        subMission = m;
                    }
                    break;
                case SUB_MISSION_TYPE.TIME_LIMIT:
                    {
                        SubMission_TimeLimit m = gameObject.AddComponent<SubMission_TimeLimit>();
                        iconPrefab = Resources.Load(iconPrefabPath + "Sub_TimeLimit") as GameObject;
                        iconObj = NGUITools.AddChild(missionIcon, iconPrefab);
                        iconObj.GetComponent<DispSubmissionTime>().mission = m;

                        subMission = m;
                    }
                    break;
                case SUB_MISSION_TYPE.UNDER_STROKE:
                    {
                        SubMission_UnderStroke m = gameObject.AddComponent<SubMission_UnderStroke>();
                        iconPrefab = Resources.Load(iconPrefabPath + "Sub_Stroke") as GameObject;
                        iconObj = NGUITools.AddChild(missionIcon, iconPrefab);
                        iconObj.GetComponent<DispSubmissionStroke>().mission = m;
                        
                        subMission = m;
                    }
                    break;
                default:
                    Debug.LogError("Unknown SubMission");
                    break;
            }

            // Both objects are set only when the type matched a case. Sub mission 1 sits at x =
            // -100 and sub mission 2 at x = +100 relative to missionIcon.
            if(subMission != null && iconObj != null)
            {
                if (i == 0)
                {
                    subMission.initialize(data.subMission1.target);
                    subMission1 = subMission;
                    iconObj.transform.localPosition = new Vector3(-100, 0, 0);
                    iconObj.name = "Sub1_" + iconObj.name;
                }
                else
                {
                    subMission.initialize(data.subMission2.target);
                    subMission2 = subMission;
                    iconObj.transform.localPosition = new Vector3(100, 0, 0);
                    iconObj.name = "Sub2_" + iconObj.name;
                }
            }

        }

        // Balls are registered in the order listed in the level data.
        foreach (BALL_TYPE ballType in data.balls)
        { ballManager.addPlayer(ballType); }

        levelScore.resetScore();

        // BGM再生開始
        BGM_TAG sTag = Singleton<LevelManager>.Instance.getStageBGM(stageNum);
        // The stage's BGM tag is faded in over 0.2 seconds.
        Singleton<AudioManager>.Instance.fadeSwitchBGM(sTag, 0.2f);

        // StageScene開始ムービー開始
		GetComponent<StageStartCameraMove>().moveStart();
		stageState = STAGE_STATE.CAMERA_MOVING;

		onStageStart();
        
        return true;
	}

    /// <summary>
    /// Delegates hole creation to the MakeHole component on this GameObject and returns the created
    /// object.
    /// </summary>
    public GameObject makeNewHole(Vector2 position)
    {
        return GetComponent<MakeHole>().makeNew(position);
    }

    /// <summary>
    /// Touches are reset on every call, but the state changes only when the request differs from
    /// isGamePause. onStagePause is raised every time, so calling gamePause(true) twice saves state
    /// once but raises the pause event twice.
    /// </summary>
    private void gamePause(bool pause)
    {
        StageTouches.toucheReset();

        if (pause == true && isGamePause == false)
        {
            { // ポーズ開始
                // The current state must be saved before it is overwritten with PAUSE so that
                // resume can return to it. The waitForPauseEnd coroutines poll for PAUSE to end.
                pausePreState = stageState;
                stageState = STAGE_STATE.PAUSE;
                MyCoroutine.pause();
                pauseRigidbody();
                isGamePause = true;
            }

        }
        else if (pause == false && isGamePause == true)
        {
            { // ポーズ終了
                stageState = pausePreState;
                pausePreState = STAGE_STATE.NONE;
                MyCoroutine.resume();
                resumeRigidbody();
                isGamePause = false;
            }
        }

        onStagePause(pause);
    }

    // 再開する場合は、変数に格納してあった変数を使用して再開する
    private void pauseRigidbody()
    {
        pauseChildrenRigidbody(gameObject.transform);
    }

    /// <summary>
    /// Pre-order walk over every descendant, not the root itself. Each body's kinematic flag and
    /// velocities are queued, then it is made kinematic with zero linear and angular velocity so it
    /// stays in place.
    /// </summary>
    private void pauseChildrenRigidbody(Transform parent)
    {
        foreach( Transform child in parent)
        {
            if (child.rigidbody2D != null)
            {
				pauseIsKinematic.Enqueue (child.rigidbody2D.isKinematic);
				pauseVelocity.Enqueue (child.rigidbody2D.velocity);
				pauseAngular.Enqueue (child.rigidbody2D.angularVelocity);
				child.rigidbody2D.isKinematic = true;
                child.rigidbody2D.velocity = Vector2.zero;
                child.rigidbody2D.angularVelocity = 0;
            }

            // Recursing after handling the child itself fixes the order that
            // resumeChildrenRigidbody must repeat.
            pauseChildrenRigidbody(child);
        }
    }
    
    // Enqueueした順番と、Dequeueの順番は同じであることを前提とするため、Stackではなく
    // Queueにした。
    private void resumeRigidbody()
    {
        resumeChildrenRigidbody(gameObject.transform);
    }
    
    /// <summary>
    /// Repeats the pause walk and pops one entry per body. The same Rigidbody2D children must exist
    /// in the same order as when paused, because entries are matched only by position, and Dequeue
    /// throws on an empty queue.
    /// </summary>
    private void resumeChildrenRigidbody(Transform parent)
    {
        foreach( Transform child in parent)
        {
            if (child.rigidbody2D != null)
			{
				child.rigidbody2D.isKinematic = pauseIsKinematic.Dequeue ();
				child.rigidbody2D.velocity = pauseVelocity.Dequeue ();
				child.rigidbody2D.angularVelocity = pauseAngular.Dequeue ();
			}

            resumeChildrenRigidbody(child);
        }
    }

    /// <summary>
    /// Used after a ball stops. The current ball is marked lost first and then the next ball is
    /// requested. When none is left, the reason is NO_HOLEIN and the lost-all flow begins.
    /// </summary>
    private void changeNextBall()
    {
        ballManager.currentBallLost();
        if (ballManager.nextShoot() == false)
        {
            lostReason = BallLostReasonType.NO_HOLEIN;
            onLostAllBall();
        }

    }

    /// <summary>
    /// Used after the lost-ball popup. It does not call currentBallLost, because the OB and
    /// water-hazard handlers already call it when the ball is lost. When no ball is left, the
    /// reason is recorded as OB.
    /// </summary>
    private void changeNextBallToPrePosition()
    {
        if(ballManager.nextShoot() == false)
        {
            lostReason = BallLostReasonType.OB;
            onLostAllBall();
        }
    }

    /// <summary>
    /// A NONE ball is rejected before anything is added. For both known reasons the added ball is
    /// brought into play with nextShoot. An unknown reason is only logged, after the ball has been
    /// added, and onAddBallAndPlay is still raised.
    /// </summary>
    private void addBallAndPlay(BALL_TYPE ball)
    {
        if(ball == BALL_TYPE.NONE)
        {
            Debug.LogError("addBall And Play Error: add ball type NONE");
            return;
        }
		
		Debug.Log("AddBall & Play");

        ballManager.addPlayer(ball);

        switch(lostReason)
        {
            case BallLostReasonType.NO_HOLEIN:
                { ballManager.nextShoot(); }
                break;

            case BallLostReasonType.OB:
                { ballManager.nextShoot(); }
                break;

            default:
                Debug.LogError("addBall And Play Error: unknown lost ball reason");
                break;
        }

        onAddBallAndPlay();
    }

    //--

    public void sceneIsTop(bool istop)
    {
        // NGUIの操作禁止パネルに関する制御
        GameObject unable = transform.FindChild("GUI/UnableNGUITouchPanel").gameObject;
        unable.GetComponent<BoxCollider>().enabled = (!istop);

        // ステージタッチ制御
        GameObject touchManager = transform.FindChild("TouchManager").gameObject;
        touchManager.GetComponent<StageTouches>().enabled = istop;

        if (istop)
        {
            Singleton<CommonGUI>.Instance.showCoinView(false, true, true);
            Singleton<CommonGUI>.Instance.showHeartView(false, true, true);
        }
    }
    /// <summary>
    /// Acts only in WAIT or SHOOT. Before the first shot, which is when the heart is used, it
    /// returns to stage select. After that it opens the pause window.
    /// </summary>
    public void androidBackKeyPushed()
    {
        if (
            stageState == STAGE_STATE.WAIT ||
            stageState == STAGE_STATE.SHOOT )
        {
            //初回ショットまでに、プレイ状態から離脱しようとした場合はステージセレクトに戻る。
            if (firstBallShooted == false)
            {
                Singleton<GameStateManager>.Instance.loadingStageSelectScene(stagSelectLoadEnd);
                return;
            }else
            {
                //初回ショット後の場合は、ポーズ画面を開く。
                openPauseWindow();
            }
        }
    }

    /// <summary>
    /// ステージセレクト画面への遷移のロード終了タイミング
    /// </summary>
    /// <param name="ended"></param>
    private void stagSelectLoadEnd(bool ended)
    {
        // The scene switches only once loading reports it has finished.
        if (ended)
        {
            Singleton<GameStateManager>.Instance.gotoStageSelectScene();
        }
    }

    /// <summary>
    /// Hides both the banner and the icon ads through ShowADsManager.
    /// </summary>
    public void showADs()
    {
        Singleton<ShowADsManager>.Instance.hideBanner();
        Singleton<ShowADsManager>.Instance.hideIcons();
    }

    public void openStageClearWindow()
    { }
    public void openStageFailedWindow()
    { }
    /// <summary>
    /// Same WAIT or SHOOT gate as the back key. The flag is set before gamePause so that
    /// SM_PAUSE_END later resumes this pause and nothing else.
    /// </summary>
    private void openPauseWindow()
    {
        if (
            stageState != STAGE_STATE.WAIT &&
            stageState != STAGE_STATE.SHOOT )
        {
            return;
        }

        StageTouches.toucheReset();

        pauseOnPauseButton = true;

        gamePause(true);

        Singleton<GameStateManager>.Instance.dispPauseWindow();
    }
    /// <summary>
    /// Ends the pause only when the pause button started it. A pause begun from the shop is left
    /// untouched.
    /// </summary>
    private void closedPauseWindow()
    {
        if (pauseOnPauseButton == true)
        {
            pauseOnPauseButton = false;
            gamePause(false);
        }
    }
    /// <summary>
    /// Acts only in WAIT. It clears pending touches so that the button press is not also read as
    /// stage input.
    /// </summary>
    private void specialItemButtonTouched()
    {
        if (stageState != STAGE_STATE.WAIT)
        {
            return;
        }

        if (stageState == STAGE_STATE.DRAG)
            onPlayerShootCancel();

        StageTouches.toucheReset();
    }
    /// <summary>
    /// Acts only in WAIT and hands the item to UseItemManager.
    /// </summary>
    private void itemUseButtonTouched(SPECIAL_ITEMS item)
    {
        if (stageState != STAGE_STATE.WAIT)
        {
            return;
        }

        if (stageState == STAGE_STATE.DRAG)
            onPlayerShootCancel();

        GetComponent<UseItemManager>().useItem(item);
    }
    /// <summary>
    /// Unlike the pause window, the shop opens only in WAIT and not during SHOOT.
    /// </summary>
    private void shopButtonTouched()
    {
        if (stageState != STAGE_STATE.WAIT)
        {
            return;
        }

        pauseOnShopButton = true;

        gamePause(true);

        Singleton<GameStateManager>.Instance.dispItemShopWindow();
    }
    private void closeItemShopWindow()
    {
        if (pauseOnShopButton == true)
        {
            pauseOnShopButton = false;
            gamePause(false);
        }
    }


    /// <summary>
    /// Dispatches FSM events by ID. arg is read only for SM_USE_ITEM, as a SPECIAL_ITEMS, and for
    /// SM_ADDBALL_INFO, as a BALL_TYPE. Unlisted IDs are ignored.
    /// </summary>
    void fsmEventListner(int eventID, int arg)
    {
        switch (eventID)
        {
            case BaseEventEnum.SM_STAGE_CLEAR:
                openStageClearWindow();
                break;

            case BaseEventEnum.SM_STAGE_FAIL:
                openStageFailedWindow();
                break;

            case BaseEventEnum.STAGE_PAUSE_START:
                openPauseWindow();
                break;

            case BaseEventEnum.ITEM_BUTTON_TOUCH:
                specialItemButtonTouched();
                break;

            case BaseEventEnum.SM_USE_ITEM:
                itemUseButtonTouched((SPECIAL_ITEMS)arg);
                break;

            case BaseEventEnum.SM_CLICK_SHOP_BTN:
                shopButtonTouched();
                break;

            case BaseEventEnum.SM_PAUSE_END:
                closedPauseWindow();
                break;

            case BaseEventEnum.SM_ITEMSHOP_CLOSE:
                closeItemShopWindow();
                break;
            
            // Consumes the choice stored by SM_ADDBALL_INFO. With no choice stored the stage
            // fails. Otherwise that ball is added and played, and the choice is reset so it cannot
            // be used twice.
            case BaseEventEnum.SM_ADDBALL_NO:
                if(addBallChoiced == BALL_TYPE.NONE)
                {
                    onStageFailed();
                }
                else
                {
                    addBallAndPlay(addBallChoiced);
                    addBallChoiced = BALL_TYPE.NONE;
                }
                break;

            case BaseEventEnum.SM_ADDBALL_INFO:
                addBallChoiced = (BALL_TYPE)arg;
                break;
        }
    }

    //---- event function

    IEnumerator waitForPauseEnd(System.Action callback)
    {
        while(stageState == STAGE_STATE.PAUSE)
        { yield return 0; }

        callback();
    }
    IEnumerator waitForPauseEnd(System.Action<GameObject> callback, GameObject obj)
    {
        while (stageState == STAGE_STATE.PAUSE)
        { yield return 0; }

        callback(obj);
    }
    IEnumerator waitForPauseEnd(System.Action<GameObject, string, Vector2, Vector2> callback,
        GameObject obj,
        string groundTag,
        Vector2 pos,
        Vector2 normal)
    {
        while (stageState == STAGE_STATE.PAUSE)
        { yield return 0; }

        callback(obj, groundTag, pos, normal);
    }

    public void onStageStart()
    {
        Debug.Log("onStageStartEvent");
        if (onStageStartEvent != null)
            onStageStartEvent();
    }
    public void onStageCameraMoveBegin()
    {
        Debug.Log("onStageCameraMoveBegin");
        if (onStageCameraMoveBeginEvent != null)
            onStageCameraMoveBeginEvent();
    }
    /// <summary>
    /// Subscribers run while the state is still CAMERA_MOVING. WAIT is set only after they return.
    /// </summary>
    public void onStageCameraMoveEnd()
    {
        Debug.Log("onStageCameraMoveEnd");
        if (onStageCameraMoveEndEvent != null)
            onStageCameraMoveEndEvent();

        stageState = STAGE_STATE.WAIT;
    }
    /// <summary>
    /// Raises the restart event. Apart from logging, nothing else is reset here.
    /// </summary>
    public void onStageRestart()
    {
        Debug.Log("onStageRestartEvent");
        if (onStageRestartEvent != null)
            onStageRestartEvent();
        Debug.Log("restart not yet..");
    }
    public void onStageClear()
    {
        // Deferred until any pause ends, so the clear flow never starts while paused.
        StartCoroutine(waitForPauseEnd(_onStageClear));
    }
    /// <summary>
    /// Raises the clear event, notifies the FSM and passes all three mission checkers to
    /// BonusEvents. Any of them may be null.
    /// </summary>
    void _onStageClear()
    {
        Debug.Log("onStageClearEvent");
        if (onStageClearEvent != null)
            onStageClearEvent();

        Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(BaseEventEnum.SM_STAGE_CLEAR, 0);

        // ボーナス更新
        GetComponent<BonusEvents>().bonusUp(
            mainMission,
            subMission1,
            subMission2);
    }
    public void onStageClearBonus()
    {
        Debug.Log("onStageClearBonusEvent");
        if (onStageClearBonusEvent != null)
            onStageClearBonusEvent();
    }
	/// <summary>
	/// 全ボールを失ったときに行う処理。
	/// ポーズ解除を待ってから、一定時間後にロスト処理を行う。
	/// </summary>
	public void onLostAllBall()
    {
        // Waits for any pause to end and then schedules _onLostAllBall by name after
        // ballLostWaitTime seconds, so the method name must stay unchanged.
        StartCoroutine(waitForPauseEnd(() => { Invoke("_onLostAllBall", ballLostWaitTime); }));
    }
    /// <summary>
    /// Sets BALL_LOST, which takes the stage out of WAIT so that input handlers and item use are
    /// ignored, and then shows the add-ball window.
    /// </summary>
    void _onLostAllBall()
    {
		Debug.Log("onLostAllBall");

		// ロスト処理
        if (onLostAllBallEvent != null)
            onLostAllBallEvent();

        stageState = STAGE_STATE.BALL_LOST;

		Singleton<GameStateManager>.Instance.dispAddBallWindow();
    }
    public void onAddBallAndPlay()
    {
        Debug.Log("onAddBallAndPlay");
        if (onAddBallAndPlayEvent != null)
            onAddBallAndPlayEvent();
    }
    public void onStageFailed()
    {
        // Reached from SM_ADDBALL_NO when no extra ball was chosen, and deferred until any pause
        // ends.
        StartCoroutine(waitForPauseEnd(_onStageFailed));
    }
    void _onStageFailed()
    {
        Debug.Log("onStageFailedEvent");
        if (onStageFailedEvent != null)
            onStageFailedEvent();

        // Shows the failed window before sending SM_STAGE_FAIL to the FSM.
        Singleton<GameStateManager>.Instance.dispStageFaildWindow();

        Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(BaseEventEnum.SM_STAGE_FAIL, 0);
    }
    public void onStagePause(bool pause)
    {
        Debug.Log("onStage : " + (pause ? "pause" : "resume"));
        if (onStagePauseEvent != null)
            onStagePauseEvent(pause);
    }
    /// <summary>
    /// A spawn during the intro camera move leaves the state at CAMERA_MOVING. In any other state
    /// the new ball puts the stage into WAIT.
    /// </summary>
    public void onPlayerSpawn(GameObject player)
    {
        Debug.Log("onPlayerSpawnEvent " + player.name);

        if (stageState != STAGE_STATE.CAMERA_MOVING)
        {
            stageState = STAGE_STATE.WAIT;
        }

        if (onPlayerSpawnEvent != null)
            onPlayerSpawnEvent(player);
    }
    public void onPlayerDragStart(GameObject player)
    {
        Debug.Log("onPlayerDragStartEvent");
        // Reached from onTouchDown when a Player collider is hit in WAIT. DRAG then routes later
        // drags and touch-ups to the player.
        stageState = STAGE_STATE.DRAG;
        if (onPlayerDragStartEvent != null)
            onPlayerDragStartEvent(player);
    }
    public void onPlayerDragging(Vector2 pos, Vector2 delta)
    {
        if (onPlayerDraggingEvent != null)
            onPlayerDraggingEvent(pos, delta);
    }
    public void onPlayerDragEnd(Vector2 pos)
    {
        Debug.Log("onPlayerDragEndEvent");
        // Returns to WAIT. The SHOOT state comes only from onPlayerShoot.
        stageState = STAGE_STATE.WAIT;
        if (onPlayerDragEndEvent != null)
            onPlayerDragEndEvent(pos);
    }
    public void onPlayerShoot(GameObject player, Vector2 shoot)
    {
        Debug.Log("onPlayerShootEvent");
        // SHOOT makes Update add MoveBonus every frame until another state replaces it.
        stageState = STAGE_STATE.SHOOT;
        if (onPlayerShootEvent != null)
            onPlayerShootEvent(player, shoot);

        //初回ショットのハート消費
        if (firstBallShooted == false)
        {
            firstBallShooted = true;
            Singleton<HeartManager>.Instance.useHeart(1);
        }
        
    }
    public void onPlayerShootCancel()
    {
        Debug.Log("onPlayerShootCancelEvent");
        // Also called when a pinch starts during a drag.
        stageState = STAGE_STATE.WAIT;
        if (onPlayerShootCancelEvent != null)
            onPlayerShootCancelEvent();
    }
    public void onPlayerStopped(GameObject player, string onGroundTag, Vector2 hitPos, Vector2 hitNormal)
    {
        // Deferred until any pause ends. Then the ball is marked stopped and the next ball is
        // requested.
        StartCoroutine(waitForPauseEnd(_onPlayerStopped, player, onGroundTag, hitPos, hitNormal));
    }
    void _onPlayerStopped(GameObject player, string onGroundTag, Vector2 hitPos, Vector2 hitNormal)
    {
        Debug.Log("onPlayerStoppedEvent :" + onGroundTag);
        stageState = STAGE_STATE.STOPPED;
        if (onPlayerStoppedEvent != null)
            onPlayerStoppedEvent(player, onGroundTag, hitPos, hitNormal);

        changeNextBall();
    }
    public void onChangePlayerSelect(BALL_TYPE type)
    {
        Debug.Log("onChangePlayerSelectEvent " + type.ToString());

        // Selection changes are accepted only in WAIT or during the intro camera move. The log
        // above still runs when the change is ignored.
        if (stageState != STAGE_STATE.WAIT && stageState != STAGE_STATE.CAMERA_MOVING)
        {
            return;
        }
        if (onChangePlayerSelectEvent != null)
            onChangePlayerSelectEvent(type);
    }
    public void onUseSpecialItem(SPECIAL_ITEMS item)
    {
        Debug.Log("onUseSpecialItem");
        // A call outside WAIT is only logged and then carries on as usual.
        if (stageState != STAGE_STATE.WAIT)
        {
            Debug.LogError("onUseSpecialItem Called not state 'STAGE_STAGE.WAIT'");
        }

        if (onUseSpecialItemEvent != null)
            onUseSpecialItemEvent(item);

        // UseItemManager側で安全側に倒す処理をしてると仮定し、とりあえずここでも安全側に倒しておく。
        stageState = STAGE_STATE.USE_SPECIALITEM;
    }
    public void onUseSpecialItemEffectEnd(SPECIAL_ITEMS item)
    {
        Debug.Log("onUseSpecialItemEffectEnd");
        if (onUseSpecialItemEffectEndEvent != null)
            onUseSpecialItemEffectEndEvent(item);
        // Returns to WAIT whatever state was in effect before.
        stageState = STAGE_STATE.WAIT;

    }
    public void onPlayerHoleIn(GameObject player)
    {
        // Deferred until any pause ends. onStageClear is then deferred again, so a pause in
        // between delays the clear as well.
        StartCoroutine(waitForPauseEnd(_onPlayerHoleIn, player));
    }
    void _onPlayerHoleIn(GameObject player)
    {
        Debug.Log("onPlayerHoleInEvent");
        stageState = STAGE_STATE.HOLEIN;
        if (onPlayerHoleInEvent != null)
            onPlayerHoleInEvent(player);

        // クリアしていれば先に処理してOK
        onStageClear();
    }
    public void onPlayerOB(GameObject player)
    {
        // Deferred until any pause ends. The ball is then marked lost, and the next ball comes
        // later through onBallLostPopEnd.
        StartCoroutine(waitForPauseEnd(_onPlayerOB, player));

    }
    void _onPlayerOB(GameObject player)
    {
        Debug.Log("onPlayerOBEvent");
        stageState = STAGE_STATE.OB;
        if (onPlayerOBEvent != null)
            onPlayerOBEvent(player);

        ballManager.currentBallLost();
    }
    public void onPlayerWaterHazard(GameObject player)
    {
        // Handled like OB except that the state is WATERHAZERD.
        StartCoroutine(waitForPauseEnd(_onPlayerWaterHazard, player));
    }
    void _onPlayerWaterHazard(GameObject player)
    {
        Debug.Log("onPlayerWaterHazardEvent");
        stageState = STAGE_STATE.WATERHAZERD;
        if (onPlayerWaterHazardEvent != null)
            onPlayerWaterHazardEvent(player);

        ballManager.currentBallLost();
    }
    /// <summary>
    /// Follows the lost-ball popup for OB and water hazard and brings the next ball in, or starts
    /// the lost-all flow with the OB reason.
    /// </summary>
    public void onBallLostPopEnd()
    {
        Debug.Log("onBallLostPopEnd");
        if (onBallLostPopEndEvent != null)
            onBallLostPopEndEvent();

        changeNextBallToPrePosition();
    }
    /// <summary>
    /// Unlike the other relays it does not log. It only raises the event.
    /// </summary>
    public void onBreakObject(GameObject obj)
    {
        if (onBreakObjectEvent != null)
        { onBreakObjectEvent(obj); }
    }
    public void onBreakEnemy(GameObject obj)
    {
        Debug.Log("onBreakEnemy");
        if (onBreakEnemyEvent != null)
        { onBreakEnemyEvent(obj); }
    }
    public void onGetStarItem(GameObject obj)
    {
        Debug.Log("onGetStarItem");
        if (onGetStarItemEvent != null)
        { onGetStarItemEvent(obj); }
    }
    public void onGetLemonItem(GameObject obj)
    {
        Debug.Log("onGetLemonItemEvent");
        if (onGetLemonItemEvent != null)
        { onGetLemonItemEvent(obj); }
    }
    /// <summary>
    /// Passes order through unchanged to subscribers.
    /// </summary>
    public void onThroughRainbowGate(int order)
    {
		Debug.Log("onThroughRainbowGate");
        if (onThroughRainbowGateEvent != null)
            onThroughRainbowGateEvent(order);
    }
    public void onHoleAppearance()
    {
        Debug.Log("onHoleAppearance");
        if (onHoleAppearanceEvent != null)
            onHoleAppearanceEvent();
    }
    /// <summary>
    /// During the camera move any touch cancels the move and is swallowed. In WAIT, pos is
    /// converted to a world point with z = 0 and a circle of ballTouchRadius is tested. The first
    /// collider tagged Player starts a drag, and the general touch-down event is not raised.
    /// </summary>
    public void onTouchDown(Vector2 pos)
    {
        if(stageState == STAGE_STATE.CAMERA_MOVING)
        {
            GetComponent<StageStartCameraMove>().cancelMoving();
            return;
        }

        if( stageState == STAGE_STATE.WAIT )
        {
            Vector3 worldPos = Camera.main.ScreenToWorldPoint(pos);
            Collider2D[] hits = Physics2D.OverlapCircleAll((Vector2)worldPos, ballTouchRadius);
            foreach( Collider2D hit in hits)
            {
                if(hit.CompareTag("Player"))
                {
                    onPlayerDragStart(hit.gameObject);
                    return;
                }
            }
        }

       if (onTouchDownEvent != null)
            onTouchDownEvent(pos);
    }
    /// <summary>
    /// Ignored during the camera move. In DRAG it ends the drag instead of raising the touch-up
    /// event.
    /// </summary>
    public void onTouchUp(Vector2 pos)
    {
		if( stageState == STAGE_STATE.CAMERA_MOVING )
		{
			return;
		}


		if( stageState == STAGE_STATE.DRAG )
		{
            onPlayerDragEnd(pos);
            return;
        }

        if (onTouchUpEvent != null)
            onTouchUpEvent(pos);
    }
    /// <summary>
    /// Ignored during the camera move. A pinch during a drag first cancels the shot, which sets
    /// WAIT, so the next check passes and the pinch-start event is raised in the same call.
    /// </summary>
    public void onPinchStart(Vector2 pos1, Vector2 pos2)
    {
        if (stageState == STAGE_STATE.CAMERA_MOVING)
        {
            return;
        }

        if (stageState == STAGE_STATE.DRAG)
        {
            onPlayerShootCancel();
        }

        if (stageState == STAGE_STATE.WAIT)
        {
            if (onPinchStartEvent != null)
                onPinchStartEvent(pos1, pos2);
        }
    }
    /// <summary>
    /// Pinch updates reach subscribers only in WAIT.
    /// </summary>
    public void onPinching(Vector2 pos1, Vector2 pos2, float magnitude)
    {
        if (stageState == STAGE_STATE.CAMERA_MOVING)
        {
            return;
        }

		if (stageState == STAGE_STATE.WAIT)
		{
            if (onPinchingEvent != null)
                onPinchingEvent(pos1, pos2, magnitude);
        }
    }
    /// <summary>
    /// Like onPinching, it reaches subscribers only in WAIT, and a DRAG here is left alone.
    /// </summary>
    public void onPinchEnd()
    {
        if (stageState == STAGE_STATE.CAMERA_MOVING)
        {
            return;
        }

        if (stageState == STAGE_STATE.WAIT)
        {
            if (onPinchEndEvent != null)
                onPinchEndEvent();
        }
    }
    /// <summary>
    /// In DRAG the movement goes to the player drag event. In WAIT it goes to the general drag
    /// event. In any other state it is dropped.
    /// </summary>
    public void onDragging(Vector2 pos, Vector2 delta)
    {
        if (stageState == STAGE_STATE.CAMERA_MOVING)
        {
            return;
        }

        if (stageState == STAGE_STATE.DRAG)
        {
            onPlayerDragging(pos, delta);
            return;
        }

        if (stageState == STAGE_STATE.WAIT)
        {
            if (onDraggingEvent != null)
                onDraggingEvent(pos, delta);
        }
    }

}

/*
 * Fills in and drives a stage-start window. On Start it reads the current stage number from
 * GameStateManager, fetches that stage's level data and saved score from LevelManager, and writes
 * mission icons, target labels, star sprites, the stage title and one icon per allowed ball type
 * into fixed child paths under GUI/Items/Frame. The sprite names for missions and stars come from
 * the three serialized nested classes, which are set in the Inspector. While enabled, the
 * component listens on FsmEventConnection and maps events 602, 603 and 604 to help, start and back
 * actions. Start leads to GameStateManager loading the stage scene, and back closes this window.
 */
using UnityEngine;
using System;

[Serializable]
public class StartStageWindowManager : MonoBehaviour,ISceneManager
{

    /// <summary>
    /// Template for the ball icons; Start clones it once per entry in the stage's ball list and
    /// also reads its atlas and List_Normal sprite size as the scaling baseline.
    /// </summary>
    public GameObject ballIconPrefab;
	
    /// <summary>
    /// Atlas sprite names for the main mission icon, chosen by mission type in Start.
    /// </summary>
    [SerializeField]
    private MainMission mainMissionSprites;

    [Serializable]
    public class MainMission{
        public string GolfSprite;
        public string ScoreLimitSprite;
        public string DestroyEnemySprite;
        public string ItemCollectorSprite;
        public string ThroughOrderSprite;
    }

    /// <summary>
    /// Sprite names for the two sub-mission icons; both slots share this one set.
    /// </summary>
    [SerializeField]
    private SubMission subMissionSprites;

    [Serializable]
    public class SubMission{
        public string ScoreLimitSprite;
        public string GetStarSprite;
        public string TimeLimitSprite;
        public string DestroyEnemySprite;
        public string UnderStrokeSprite;
        public string NoObSprite;
        public string NoSandSprite;
        public string NoBreakBlockSprite;
        public string NoWaterSprite;
    }

    /// <summary>
    /// Sprite names for each of the three star slots when earned, plus one shared sprite for any
    /// star not yet earned.
    /// </summary>
    [SerializeField]
    private Star starSprites;
    [Serializable]
    public class Star{
        public string Star1Sprite;
        public string Star2Sprite;
        public string Star3Sprite;
        public string NotGetStarSprite;
    }

    private UILabel stageLabel;


    protected void Awake(){
    }

	void  OnEnable (){	

		// Announces event 600 before subscribing, so this handler does not see anything that call
		// raises synchronously; OnDisable mirrors it with 601.
		Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(600, 0);
        Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent += fsmEventListner;

	}
	void  OnDisable (){

		// When this check fails, neither the unsubscribe nor event 601 happens.
		if(Singleton<FsmEventConnection>.Instance){
			Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent -= fsmEventListner;
			Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(601, 0);
		}
	}
	// Use this for initialization
    void Start() {
   
        // All widgets are found by fixed hierarchy paths; if any of these children is renamed or
        // moved, FindChild returns null and the GetComponent call on it throws.
        UISprite mainMissionSprite = transform.FindChild("GUI/Items/Frame/MissionIcon/Main").GetComponent<UISprite>();
        UISprite subMissionSprite1 = transform.FindChild("GUI/Items/Frame/MissionIcon/Sub1").GetComponent<UISprite>();
        UISprite subMissionSprite2 = transform.FindChild("GUI/Items/Frame/MissionIcon/Sub2").GetComponent<UISprite>();
        UILabel mainMissionLabel = transform.FindChild("GUI/Items/Frame/MissionIcon/Main/Label").GetComponent<UILabel>();
        UILabel subMissionLabel1 = transform.FindChild("GUI/Items/Frame/MissionIcon/Sub1/Label").GetComponent<UILabel>();
        UILabel subMissionLabel2 = transform.FindChild("GUI/Items/Frame/MissionIcon/Sub2/Label").GetComponent<UILabel>();

        UISprite star1 = transform.FindChild("GUI/Items/Frame/Stars/Star1").GetComponent<UISprite>();
        UISprite star2 = transform.FindChild("GUI/Items/Frame/Stars/Star2").GetComponent<UISprite>();
        UISprite star3 = transform.FindChild("GUI/Items/Frame/Stars/Star3").GetComponent<UISprite>();

        UILabel stageLabel = transform.FindChild("GUI/Items/Frame/StageLabel").GetComponent<UILabel>();

        // Level layout and the player's saved results are both keyed by the stage number held in
        // GameStateManager, so that number must be set before this window starts.
        int stageNumber = Singleton<GameStateManager>.Instance.playStageNum;
        LevelData stageData = Singleton<LevelManager>.Instance.getStageLevelData(stageNumber);
        StageSaveData stageSaveData= Singleton<LevelManager>.Instance.getStageScoreData(stageNumber);

        //メインミッション
        switch(stageData.mainMission.type){
            // Only SCORE_LIMIT and ITEM_COLLECTOR show their numeric target; the other listed
            // types clear the label, and an unlisted type leaves both sprite and label as authored
            // in the prefab.
            case MISSION_TYPE.GOLF: 
                mainMissionSprite.spriteName = mainMissionSprites.GolfSprite;
                mainMissionLabel.text = string.Empty;
                break;
            case MISSION_TYPE.SCORE_LIMIT:
                mainMissionSprite.spriteName = mainMissionSprites.ScoreLimitSprite;
                mainMissionLabel.text = stageData.mainMission.target.ToString();
                break;
            case MISSION_TYPE.DESTROY_ENEMY:
                mainMissionSprite.spriteName = mainMissionSprites.DestroyEnemySprite;
                mainMissionLabel.text = string.Empty;
                break;
            case MISSION_TYPE.ITEM_COLLECTOR:
                mainMissionSprite.spriteName = mainMissionSprites.ItemCollectorSprite;
                mainMissionLabel.text = stageData.mainMission.target.ToString();
                break;
            case MISSION_TYPE.THROUGH_ORDER:
                mainMissionSprite.spriteName = mainMissionSprites.ThroughOrderSprite;
                mainMissionLabel.text = string.Empty;
                break;
            default:break;
        }

        //サブミッション
        for (int i = 0; i < 2; i++)
        {
            // Each pass points these locals at one slot: pass 0 uses subMission1 with the Sub1
            // widgets and pass 1 uses subMission2 with Sub2, so the switch below is written once
            // for both.
            LevelData.SubMission subMission;
            UISprite subMissionSprite;
            UILabel subMissionLabel;
            if (i == 0)
            {
                subMission = stageData.subMission1;
                subMissionSprite = subMissionSprite1;
                subMissionLabel = subMissionLabel1;
            }
            else
            {
                subMission = stageData.subMission2;
                subMissionSprite = subMissionSprite2;
                subMissionLabel = subMissionLabel2;
            }

            switch (subMission.type)
            {
                case SUB_MISSION_TYPE.DESTROY_ENEMY:
                    subMissionSprite.spriteName = subMissionSprites.DestroyEnemySprite;
                    subMissionLabel.text = subMission.target.ToString();
                    break;
                case SUB_MISSION_TYPE.GET_STAR:
                    subMissionSprite.spriteName = subMissionSprites.GetStarSprite;
                    subMissionLabel.text = subMission.target.ToString();
                    break;
                // The NO_* types carry no count, so their labels are cleared; DESTROY_ENEMY,
                // GET_STAR, SCORE_LIMIT and UNDER_STROKE show the raw target.
                case SUB_MISSION_TYPE.NO_BREAK_BLOCK:
                    subMissionSprite.spriteName = subMissionSprites.NoBreakBlockSprite;
                    subMissionLabel.text = string.Empty;
                    break;
                case SUB_MISSION_TYPE.NO_OB:
                    subMissionSprite.spriteName = subMissionSprites.NoObSprite;
                    subMissionLabel.text = string.Empty;
                    break;
                case SUB_MISSION_TYPE.NO_SAND:
                    subMissionSprite.spriteName = subMissionSprites.NoSandSprite;
                    subMissionLabel.text = string.Empty;
                    break;
                case SUB_MISSION_TYPE.NO_WATER:
                    subMissionSprite.spriteName = subMissionSprites.NoWaterSprite;
                    subMissionLabel.text = string.Empty;
                    break;
                case SUB_MISSION_TYPE.SCORE_LIMIT:
                    subMissionSprite.spriteName = subMissionSprites.ScoreLimitSprite;
                    subMissionLabel.text = subMission.target.ToString();
                    break;
                case SUB_MISSION_TYPE.TIME_LIMIT:
                    subMissionSprite.spriteName = subMissionSprites.TimeLimitSprite;
                    // The target is treated as seconds and shown as mm:ss, e.g. 125 gives minute
                    // 2, second 5 and the label 02:05. A target of 0 is logged as an error and
                    // displayed as 00:01.
                    int time = subMission.target;
                    if (time == 0)
                    {
                        time = 1;
                        Debug.LogError("SubMission TimeLimit Error: time is 0 ");
 
                    }
                    int minute = time / 60;
                    int second = time % 60;
                    subMissionLabel.text = string.Format("{0:00}:{1:00}", minute,second);
                    break;
                case SUB_MISSION_TYPE.UNDER_STROKE:
                    subMissionSprite.spriteName = subMissionSprites.UnderStrokeSprite;
                    subMissionLabel.text = subMission.target.ToString();
                    break;
                default: break;

            }

        }



        // Each star is checked on its own, so any combination can show, e.g. star1 and star3
        // earned with star2 in the shared not-earned sprite.
        if (stageSaveData.star1)
        {
            star1.spriteName = starSprites.Star1Sprite;
        }
        else {
            star1.spriteName = starSprites.NotGetStarSprite;
        }
        if (stageSaveData.star2){
            star2.spriteName = starSprites.Star2Sprite;
        }
        else{
            star2.spriteName = starSprites.NotGetStarSprite;
        }
        if (stageSaveData.star3){
            star3.spriteName = starSprites.Star3Sprite;
        }
        else{
            star3.spriteName = starSprites.NotGetStarSprite;
        }

        stageLabel.text = "ステージ " + stageNumber.ToString();

        //球種類の設定
        Transform ballsTrans = transform.FindChild("GUI/Items/Frame/Balls");
        // The prefab's scale is taken as matching the List_Normal sprite; each icon's scale is
        // later set in proportion to its own sprite's size in the same atlas.
        Vector3 oldPrefabScale = ballIconPrefab.transform.localScale;
        UIAtlas atlasNGUI = ballIconPrefab.GetComponent<UISprite>().atlas;
        UISpriteData spriteData = atlasNGUI.GetSprite("List_Normal");
        int prefabWidth = spriteData.width;
        int prefabHeight = spriteData.height;

        foreach (BALL_TYPE ballType in stageData.balls)
        {
            // Each clone is parented under the Balls node and placed at its local origin; this
            // code sets no per-icon offset.
            GameObject ballIcon = Instantiate(ballIconPrefab) as GameObject;
            ballIcon.transform.parent = ballsTrans;
            ballIcon.transform.localPosition = Vector3.zero;

            UISprite ballIconSprite = ballIcon.GetComponent<UISprite>();
            // No default case: a ball type not listed keeps the sprite name the prefab was
            // authored with.
            switch (ballType)
            {
                case BALL_TYPE.NORMAL_BALL:
                    ballIconSprite.spriteName = "List_Normal";
                    break;
                case BALL_TYPE.BACKSPIN_BALL:
                    ballIconSprite.spriteName = "List_BackSpin";
                    break;
                case BALL_TYPE.PRECIPITATE_BALL:
                    ballIconSprite.spriteName = "List_Precipitate";
                    break;
                case BALL_TYPE.WATER_BALL:
                    ballIconSprite.spriteName = "List_Water";
                    break;
                case BALL_TYPE.HEAVY_BALL:
                    ballIconSprite.spriteName = "List_Heavy";
                    break;
                case BALL_TYPE.BOMBER_BALL:
                    ballIconSprite.spriteName = "List_Bomber";
                    break;
            }

            UISpriteData iconSpriteData = atlasNGUI.GetSprite(ballIconSprite.spriteName);
            // Scales by the width and height ratios against List_Normal, e.g. prefab scale 1,
            // List_Normal 40 wide and an icon 60 wide give x = 1.5. The two-argument Vector3
            // constructor sets z to 0.
            ballIcon.transform.localScale = new Vector3(
                (oldPrefabScale.x * iconSpriteData.width) / prefabWidth,
                (oldPrefabScale.y * iconSpriteData.height) / prefabHeight);

        }



    }


    /// <summary>
    /// シーンが最上位になった時呼ばれる。
    /// 最下位になった時も呼ばれる
    /// </summary>
    public void sceneIsTop(bool istop)
    {

        // The panel's BoxCollider is enabled while this window is not on top and disabled when it
        // is; coin and heart views are shown only on becoming top, and nothing is hidden on losing
        // it.
        Transform unableTouch = this.transform.FindChild("GUI/UnableNGUITouchPanel");
        unableTouch.GetComponent<BoxCollider>().enabled = !istop;
        if(istop){
            Singleton<CommonGUI>.Instance.showCoinView(true, true, true);
            Singleton<CommonGUI>.Instance.showHeartView(true, true, true);
        }

    }

    /// <summary>
    ///  AndroidのBackキー　が押された時呼ばれる。
    /// </summary>
    public void androidBackKeyPushed()
    {
        // Takes the same path as FSM event 604, closing this window.
        backButtonTouched();
    }

    /// <summary>
    /// 広告の表示を切り替える
    /// </summary>
    public void showADs()
    {
        // Hides both the banner and the icon ads; this method never shows them.
        Singleton<ShowADsManager>.Instance.hideBanner();
        Singleton<ShowADsManager>.Instance.hideIcons();
    }

    private void helpButtonTouched()
    {
        // Only logs a message; event 602 has no other effect.
        Debug.Log(" help not yet");
    }

    private void startButtonTouched()
    {
        // Passes loadingEndCall as the completion callback; the scene change happens only from
        // there.
        Singleton<GameStateManager>.Instance.loadingStageScene(loadingEndCall);

    }

    private void backButtonTouched()
    {
        Singleton<GameStateManager>.Instance.closeTopWindow(this.gameObject);
    }


    private void loadingEndCall(bool end)
    {
        // Only a true result moves on to the stage scene; false leaves this window as it is.
        if (end)
        {

            Singleton<GameStateManager>.Instance.gotoStageScene();
        }
    }

    public void fsmEventListner(int eventID, int arg)
    {
        // Event IDs not listed here are ignored, including 600 and 601, which this component sends
        // itself.
        switch (eventID)
        {
            case 602:
                {
                    helpButtonTouched();
                }
                break;
            case 603:
                {
                    startButtonTouched();
                }
                break;
            case 604:
                {
                    backButtonTouched();
                }
                break;
        }
    }

}

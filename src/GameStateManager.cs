/*
 * Keeps a stack of scene and window manager objects and loads whole scenes and additive window
 * scenes. It tells whichever entry is on top when it gains or loses that place. A full scene
 * change takes two calls: a loading method starts an async load held at 0.9 progress with
 * activation off, and the matching goto method activates it and rebuilds the stack around the new
 * scene's manager. Window methods load an additive scene, push its tagged manager, and hand it to
 * a callback; closeTopWindow pops it. A single asyncOp is shared, so a load requested while
 * another is pending is refused through its callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameStateManager : Singleton<GameStateManager> {

	/// <summary>
	/// Shared by every loader. A non-null value means a load is pending or waiting for activation,
	/// and new loads are refused while it is set.
	/// </summary>
	private AsyncOperation asyncOp;
	/// <summary>
	/// Built by dispStageClearWindow. gotoNextStage and the cleared branch of gotoStageRetry set
	/// flags on the existing object instead of creating a new one.
	/// </summary>
	public StageClearedData clearedData;

	/// <summary>
	/// Static slots that carry the sprites from dispTipsWindow and dispTipsListWindow to their load
	/// callbacks, which run frames later.
	/// </summary>
	private static Sprite tipsImage;
	private static Sprite[] tipsImages;
	
	/// <summary>
	/// Applied as Application.targetFrameRate in Start.
	/// </summary>
	[SerializeField] int FPS = 25;

	//!  シーンのスタック
	/*!
	 */
	private Stack<GameObject> sceneStack = new Stack<GameObject>();

	//! ロードしてるシーンの名前
	/*!
	  unload Taskで使う
	 */
	private string loadedSceneName = "None";

	//! ひとつ前のシーンの名前
	/*!
	  unload Taskで使う
	 */
	[HideInInspector]
	public string preSceneName = "None";

	// public getter property
	public int maxStageNum{ get; private set; }
	/// <summary>
	/// Set only by dispStartStageWindow after a range check; the clear, failed and analytics
	/// reports use it.
	/// </summary>
	public int playStageNum{ get; private set; }

	/// <summary>
	/// Mirrors the last value accepted by setTouchAllGame and starts true.
	/// </summary>
	public bool allToucheEnable{ get; private set; }

	/// <summary>
	/// Builds the bottom of the stack from the first manager found among the logo, title, stage
	/// select and stage tags. If none is found, the window scene is running on its own, so an
	/// inactive DummyScene object is pushed with the first window manager found above it.
	/// </summary>
	void Start () 
	{		
		// Keeps this object, and with it the scene stack, alive across the LoadLevel calls below.
		DontDestroyOnLoad(gameObject);
		//	VSyncをオフにしなければ、指定FPS値が反映されない
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = FPS;
		maxStageNum = 1;
		playStageNum = 1;
		allToucheEnable = true;

		GameObject sceneManager = GameObject.FindGameObjectWithTag("LogoManager");
		if(!sceneManager){
			sceneManager = GameObject.FindGameObjectWithTag("TitleManager");
		}
		if(!sceneManager){
			sceneManager = GameObject.FindGameObjectWithTag("StageSelectManager");
		}
		if(!sceneManager){
			sceneManager = GameObject.FindGameObjectWithTag("StageManager");
		}
		if(sceneManager){
			sceneStack.Push(sceneManager);
		}else{
			// Left inactive, but it still gives the window an entry underneath it. closeWindow
			// reactivates whatever inactive entry it exposes, including this one.
			sceneManager = new GameObject();
			sceneManager.name = "DummyScene";
			sceneManager.AddComponent<DummyScene>();
			sceneManager.SetActive(false);
			sceneStack.Push(sceneManager);

			GameObject window = GameObject.FindGameObjectWithTag("Option1WindowManager");
			if(!window){
				window = GameObject.FindGameObjectWithTag("Option2WindowManager");
			}
			if(!window){
				window = GameObject.FindGameObjectWithTag("PauseWindowManager");
			}
			if(!window){
				window = GameObject.FindGameObjectWithTag("CoinShopWindowManager");
			}
			if(!window){
				window = GameObject.FindGameObjectWithTag("ItemShopWindowManager");
			}
			if(!window){
				window = GameObject.FindGameObjectWithTag("ConfirmBuyItemWindowManager");
			}
			if(!window){
				window = GameObject.FindGameObjectWithTag("AddHeartWindowManager");
			}
			if(!window){
				window = GameObject.FindGameObjectWithTag("StartStageWindowManager");
			}
			if(!window){
				window = GameObject.FindGameObjectWithTag("AddBallWindowManager");
			}
			if(!window){
				window = GameObject.FindGameObjectWithTag("ConfirmAddBallWindowManager");
			}
			if(!window){
				window = GameObject.FindGameObjectWithTag("StageClearWindowManager");
			}
			if(!window){
				window = GameObject.FindGameObjectWithTag("StageFailedWindowManager");
			}
			if(!window){
				window = GameObject.FindGameObjectWithTag("ErrorWindowManager");
			}
			if(!window){
				window = GameObject.FindGameObjectWithTag("TipsWindowManager");
			}
			sceneStack.Push(window);
		}
		// Tells whichever entry ended up on top that it now holds that place.
		changedTopScene(true);
	}

    void Update()
    {
        // Unity reports the Android back button as Escape. The event goes only to the top stack
        // entry.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            androidBackKeyPushed();
        }
    }

	/// <summary>
	/// Only asks ShowADsManager to show its finish view; nothing here ends the application.
	/// </summary>
	public void applicationQuit(){
		ShowADsManager.Instance.showFinishView();
	}

	/// <summary>
	/// Returns early when the state is unchanged, so the blockers are touched only on a real
	/// change. Disabling touch turns on the collider of NoTouchAllGameGUI and of NoTouchAllGame.
	/// NoTouchAllGame is moved to the main camera position minus 0.1 on z and sized to Screen.width
	/// by Screen.height.
	/// </summary>
	public void setTouchAllGame(bool enabled){
		if(allToucheEnable == enabled){
			return;
		}else{
			allToucheEnable = enabled;

			Debug.Log("GameStateManger  All Game touche :" + enabled);

			GameObject NoTouchAllGameGUI = GameObject.Find("NoTouchAllGameGUI");
			if(NoTouchAllGameGUI){
				NoTouchAllGameGUI.GetComponent<BoxCollider>().enabled = !enabled;
			}
			
			GameObject NoTouchAllGame = GameObject.Find("NoTouchAllGame");
			if(NoTouchAllGame){
				Vector3 pos = Camera.main.transform.position;
				NoTouchAllGame.transform.position = pos-new Vector3(0,0,0.1f);
				NoTouchAllGame.GetComponent<BoxCollider2D>().size = new Vector2(Screen.width, Screen.height);
				NoTouchAllGame.GetComponent<BoxCollider2D>().enabled = !enabled;
			}
		}

	}

	/// <summary>
	/// Unity's bool check on topScene also catches an entry whose object was destroyed. The call is
	/// forwarded to that entry's ISceneManager.
	/// </summary>
	private void androidBackKeyPushed()
	{
		GameObject topScene = sceneStack.Peek();
		if(!topScene){
			return;
		}
		ISceneManager manager = topScene.GetComponent(typeof(ISceneManager)) as ISceneManager;
		manager.androidBackKeyPushed();
	}

	/// <summary>
	/// A count of 1 means only the base scene is stacked.
	/// </summary>
	public int sceneStackCount()
	{
		return sceneStack.Count;
	}

	// 次のステージをプレイ可能かチェック
	// stage2:ステージ1がクリアされていたらプレイ可能
	// stage3:ステージ2がクリアされていたらプレイ可能
	// stage4:ステージ3がクリアされていたらプレイ可能
	// 可能にした最高ステージを保存
	void checkMaxStage(){

		// Unlocking is contiguous: stage i is reachable only if every stage from 2 to i is
		// playable, so the first locked stage caps maxStageNum. If every stage up to stageCount is
		// playable, maxStageNum is stageCount.
		int stageCount = Singleton<LevelManager>.Instance.maxStageNumber();
		// For example, with 5 stages where 2 and 3 are playable and 4 is not, the loop stops at
		// i=4 and maxStageNum becomes 3.
		maxStageNum = stageCount;

		for(int i=2; i<=stageCount; i++){
			StageSaveData data = Singleton<LevelManager>.Instance.getStageScoreData(i);
			if(!data.playable){
				maxStageNum = i-1;
				break;
			}
		}
	}

	/// <summary>
	/// Refuses with callback(false) while asyncOp is set. Otherwise it records the previous and new
	/// scene names, demotes the current top, and starts the load with activation off. It polls each
	/// frame until progress reaches 0.9, where Unity holds such a load, then calls callback(true).
	/// asyncOp stays set so the goto methods can check and activate it.
	/// </summary>
	IEnumerator asyncLoadLevelScene(string sceneName, System.Action<bool> callback){

		if(asyncOp != null){

			callback(false);
			yield break;		
		}
		
		preSceneName = loadedSceneName;
		loadedSceneName = sceneName;
		// The current top is demoted before loading starts and stays that way until the new
		// scene's manager is pushed.
		changedTopScene(false);
		asyncOp = Application.LoadLevelAsync(sceneName);
		asyncOp.allowSceneActivation = false;

		while (asyncOp.progress < 0.9f){
            Debug.Log("Scene loading ...");
            yield return 0;
		}

		callback(true);

	}

	/// <summary>
	/// Lets the held load activate and waits one frame so the new scene's objects can be found by
	/// tag. It then clears asyncOp, making the manager with managerTag the only stack entry. Ads
	/// are shown one frame after the new top is notified.
	/// </summary>
	IEnumerator activateLoadedScene(string managerTag){

		asyncOp.allowSceneActivation = true;
		yield return 0;	
		asyncOp = null;

		sceneStack.Clear();
		GameObject obj = GameObject.FindGameObjectWithTag(managerTag);
		sceneStack.Push(obj);
		changedTopScene(true);
		yield return 0;
		setADsTopScene();
	}
  
  	/// <summary>
  	/// Refuses with callback(null, 0) if a load is pending or an entry with managerTag is already
  	/// stacked, so each window can appear at most once. Otherwise it loads sceneName additively and
  	/// waits for it, optionally hides the current top, and pushes the new manager. One frame later
  	/// it notifies the manager and calls callback with it and arg, which carries a value such as an
  	/// item pack id.
  	/// </summary>
  	IEnumerator asyncLoadingWindow(string sceneName, string managerTag, System.Action<GameObject, int> callback, bool unavtiveTopScene=false, int arg=0){
  	
  		if(asyncOp != null){  		
  			callback(null, 0);         
  			yield break;  	
  		}
  
  		foreach(GameObject scene in sceneStack)
  		{
  			if (scene.tag == managerTag)
  			{
  				callback(null, 0);	
  				yield break;
  			}			
  		}
  		
  		changedTopScene(false);
  		asyncOp = Application.LoadLevelAdditiveAsync(sceneName);
  		yield return asyncOp;
  		asyncOp = null;
  
  		// The shop windows pass true; closeWindow later reactivates the hidden entry.
  		if(unavtiveTopScene){
  			GameObject topWindow = sceneStack.Peek();
  			topWindow.SetActive(false);
  		}
  
  		GameObject obj = GameObject.FindGameObjectWithTag(managerTag);
  		sceneStack.Push(obj);
  		yield return 0;
  		changedTopScene(true);
  		setADsTopScene();	
  		callback(obj, arg);
  	} 
  

	/// <summary>
	/// Pops the top entry, reactivates the newly exposed entry if it is hidden, and notifies it
	/// before destroying the popped object. Ads are shown a frame later.
	/// </summary>
	IEnumerator closeWindow(){

		GameObject window = sceneStack.Pop();
		// Requires at least one entry below the window, since Peek on an empty Stack throws.
		if(!sceneStack.Peek().activeSelf){
			sceneStack.Peek().SetActive(true);
		}
		changedTopScene(true);
		Destroy(window);
		yield return 0;

		setADsTopScene();
	}

	/// <summary>
	/// Ignores requests from any object except the current top, so a window cannot close one
	/// stacked above it.
	/// </summary>
	public void closeTopWindow(GameObject windowManager){
		if(windowManager != sceneStack.Peek()){
			return;
		}
		StartCoroutine(closeWindow());
	
	}

	/// <summary>
	/// A missing ISceneManager on the top entry is logged with the object's name.
	/// </summary>
	void changedTopScene(bool isTop){
		GameObject topScene = sceneStack.Peek();
		ISceneManager manager = topScene.GetComponent(typeof(ISceneManager)) as ISceneManager;
		if(manager == null){
			Debug.Log("GameStageManager touchEnableTopScene Error : colud not convert ISceneManager " +  sceneStack.Peek().gameObject.name);
		}
		manager.sceneIsTop(isTop);	
	} 

	/// <summary>
	/// Asks the top entry's ISceneManager to show its ads; a missing component is logged.
	/// </summary>
	void setADsTopScene(){
		GameObject topScene = sceneStack.Peek();
		ISceneManager manager = topScene.GetComponent(typeof(ISceneManager)) as ISceneManager;
		if(manager == null){
			Debug.Log("GameStageManager setADsTopScene Error : colud not convert ISceneManager " +  sceneStack.Peek().gameObject.name);
		}
		manager.showADs();
	}

	///////////// TITLE  ///////////////

	public void loadingTitleScene(System.Action<bool> callback){
		// First of two steps; gotoTitleScene performs the activation.
		StartCoroutine(asyncLoadLevelScene("TitleScene", callback));
	}

	/// <summary>
	/// Returns false unless TitleScene is the last requested name and its held load has reached
	/// 0.9; otherwise it activates the scene with TitleManager as the new base.
	/// </summary>
	public bool gotoTitleScene(){

		// ロードが出来てなければ何もしない。
		if(loadedSceneName != "TitleScene" || asyncOp == null || !(asyncOp.progress >= 0.9f)){
			Debug.Log("GameStageManager : gotoTitleScene Failed");
			return false;
		}else{
			StartCoroutine(activateLoadedScene("TitleManager"));
			
			if(AnalyticsManager.Instance!=null){
				AnalyticsManager.Instance.sendChangeScreen("Title");
			}
			return true;
		}
	}


	///////////// STAGE SELECT ///////////////

	public void loadingStageSelectScene(System.Action<bool> callback){
		
		// Runs before the load so the stage select scene reads an up-to-date maxStageNum.
		checkMaxStage();
		StartCoroutine(asyncLoadLevelScene("StageSelectScene", callback));
	}

	/// <summary>
	/// Uses the same gate as gotoTitleScene. gotoStageRetry and gotoNextStage act only when this
	/// returns true.
	/// </summary>
	public bool gotoStageSelectScene(){

		// ロードが出来てなければ何もしない。
		if(loadedSceneName != "StageSelectScene" || asyncOp == null || !(asyncOp.progress >= 0.9f)){
			Debug.Log("GameStageManager : gotoStageSelectScene Failed");
			return false;
		}else{			
			StartCoroutine(activateLoadedScene("StageSelectManager"));

			if(AnalyticsManager.Instance!=null){
				AnalyticsManager.Instance.sendChangeScreen("StageSelect");
			}
			return true;
		}
	}

	/// <summary>
	/// Goes through an intermediate scene with synchronous loads instead of the two-step async
	/// path.
	/// </summary>
	public void gotoStageSelectFromTitle(){
		checkMaxStage();
		StartCoroutine(gotoStageSceneCorutine());
		
		if(AnalyticsManager.Instance!=null){
			AnalyticsManager.Instance.sendChangeScreen("StageSelect");
		}
	}

	/// <summary>
	/// Loads Title_Goto_StageSelect and waits until its TitleGotoStageSelectManager reports
	/// loadingEnd. It then loads StageSelectScene and rebuilds the stack around StageSelectManager.
	/// The yield after each LoadLevel gives the new scene a frame before its objects are looked up.
	/// RewardManager is initialized last.
	/// </summary>
	IEnumerator gotoStageSceneCorutine(){
		
		preSceneName = loadedSceneName;
		loadedSceneName = "StageSelectScene";
		changedTopScene(false);
		Application.LoadLevel("Title_Goto_StageSelect");
		yield return 0;

		TitleGotoStageSelectManager loadManager = GameObject.FindGameObjectWithTag("TitleGotoStageSelectManager").GetComponent<TitleGotoStageSelectManager>();
		while(!loadManager.loadingEnd){
			yield return 0;
		}
		yield return 0;
		Application.LoadLevel("StageSelectScene");
		yield return 0;
		asyncOp = null;
		
		sceneStack.Clear();
		GameObject obj = GameObject.FindGameObjectWithTag("StageSelectManager");
		sceneStack.Push(obj);
		changedTopScene(true);
		yield return 0;
		setADsTopScene();
		Singleton<RewardManager>.Instance.initialize();
	}


	///////////// STAGE ///////////////
	
	public void loadingStageScene(System.Action<bool> callback){
		StartCoroutine(asyncLoadLevelScene("StageScene", callback));
	}

	public bool gotoStageScene(){
  		
			// ロードが出来てなければ何もしない。
			if(loadedSceneName != "StageScene" || asyncOp == null || !(asyncOp.progress >= 0.9f)){
				Debug.Log("GameStageManager : gotoStageScene Failed");
				return false;
			}

			// StageClearWindowのLoadのみ行っておく
			Application.LoadLevelAdditiveAsync("StageClearWindow");
			// The StageClearWindow load above is not stored in asyncOp, so it blocks nothing.
			// dispStageClearWindow reuses its manager if one exists and otherwise loads the window
			// itself.
			StartCoroutine(activateLoadedScene("StageManager"));

			if(AnalyticsManager.Instance!=null){
				AnalyticsManager.Instance.sendChangeScreen("Stage");
			}
			
			return true;
	}
	

	//////////// retry /////////////
	
	public void loadingRetryStageScene(System.Action<bool> callback){

		// A retry goes back through stage select, so this loads StageSelectScene.
		loadingStageSelectScene(callback);
	}

	/// <summary>
	/// A cleared stage adds a flag to the clearedData left by dispStageClearWindow. An uncleared
	/// one replaces it with a fresh object flagged onRetryStage. The retry itself starts a frame
	/// later.
	/// </summary>
	public bool gotoStageRetry(bool stageCleared){

		if(!gotoStageSelectScene())
		{
			// ロードが出来てなければ何もしない。
			return false;
		}

		if(stageCleared){
			clearedData.onClearRetryStage = true;
		}else{
			clearedData = new StageClearedData();
			clearedData.onRetryStage = true;
		}

		StartCoroutine(retryStageProductStart());
		
		if(AnalyticsManager.Instance!=null){
			AnalyticsManager.Instance.sendChangeScreen("StageSelect");
		}
		
		return true;
		
	}

	/// <summary>
	/// Finds StageSelectManager by tag one frame after activation begins and asks it to restart the
	/// current stage.
	/// </summary>
	IEnumerator retryStageProductStart(){

		// ProductができてからCurrent Stageをセットする
		yield return 0;
		StageSelectManager mng = GameObject.FindGameObjectWithTag("StageSelectManager").GetComponent<StageSelectManager>();
		mng.currentStageRetry();
	}

	//////////// next stage /////////////

	public void loadingGotoNextStage(System.Action<bool> callback){
		
		loadingStageSelectScene(callback);
	}
	
	/// <summary>
	/// Sets onClearNextStage on the existing clearedData, so it relies on dispStageClearWindow
	/// having run first.
	/// </summary>
	public bool gotoNextStage(){
		
		if(!gotoStageSelectScene())
		{
			// ロードが出来てなければ何もしない。
			return false;
		}

		clearedData.onClearNextStage = true;

		StartCoroutine(nextStageProductStart());
		
		if(AnalyticsManager.Instance!=null){
			AnalyticsManager.Instance.sendChangeScreen("StageSelect");
		}
		
		return true;
		
	}

	/// <summary>
	/// Waits a frame, then asks StageSelectManager to move on from the cleared stage.
	/// </summary>
	IEnumerator nextStageProductStart(){

		// ProductができてからCurrent Stageをセットする
		yield return 0;
		StageSelectManager mng = GameObject.FindGameObjectWithTag("StageSelectManager").GetComponent<StageSelectManager>();
		mng.currentStageClearNext();
	}
	

	
	//////////// stage clear /////////////

	public void dispStageClearWindow(bool star1, bool star2, bool star3, int score){

		// Compares the new result with the saved one to fill clearedData, merges both into the
		// save, and unlocks the next stage. It then shows the clear window and posts totals. Stars
		// and starComp only ever turn on: a saved star1 of true survives a new star1 of false.
		// highScore keeps the larger value.
		StageSaveData oldData = Singleton<LevelManager>.Instance.getStageScoreData(playStageNum);
		
		clearedData = new StageClearedData();
		
		clearedData.star1 = star1;
		clearedData.star2 = star2;
		clearedData.star3 = star3;
		clearedData.score = score;
		clearedData.oldStar1 = oldData.star1;
		clearedData.oldStar2 = oldData.star2;
		clearedData.oldStar3 = oldData.star3;
		// Set only when all three stars are earned now and starComp was not saved before.
		if(star1 && star2 && star3 && !oldData.starComp){
			clearedData.firstCompStar = true;
		}

		
		if(oldData.highScore < score ){
			clearedData.updatehScore = true;
		}
		// A saved star1 counts as a previous clear, so firstClear is set when it was off.
		if(!oldData.star1){
			clearedData.firstClear = true;
		}

		StageSaveData data = Singleton<LevelManager>.Instance.getStageScoreData(playStageNum);
		
		data.star1 = star1 || oldData.star1;
		data.star2 = star2 || oldData.star2;
		data.star3 = star3 || oldData.star3;
		data.highScore = (score > oldData.highScore) ? score : oldData.highScore;
		data.starComp = (star1 && star2 && star3) || oldData.starComp;
		data.playable = true;
		
		Singleton<LevelManager>.Instance.setStageScoreData(playStageNum, data);

		// The next stage is unlocked only when LevelManager returns data for it.
		int nextLevel = playStageNum + 1;
		StageSaveData nextData = Singleton<LevelManager>.Instance.getStageScoreData(nextLevel);
		if(nextData != null){
			nextData.playable = true;
			Singleton<LevelManager>.Instance.setStageScoreData(nextLevel, nextData);
		}
		checkMaxStage();
		
		// マネージャが既にあれば直接表示する
		GameObject winObj = GameObject.FindGameObjectWithTag("StageClearWindowManager");
		if(winObj)
		{
			changedTopScene(false);
					
			sceneStack.Push(winObj);
			changedTopScene(true);
			setADsTopScene();
			winObj.GetComponent<StageClearWindowManager>().dispStageClearWindow();
		}else{
			StartCoroutine(asyncLoadingWindow("StageClearWindow", "StageClearWindowManager", stageClearLoadingEnd));
		}


		
		if(AnalyticsManager.Instance!=null)
		{
			AnalyticsManager.Instance.sendStageClear(playStageNum, data.highScore);		
		}

		// Number of stars earned in this play, from 0 to 3.
		int starNum =0;
		if(star1){ starNum++;};
		if(star2){ starNum++;};
		if(star3){ starNum++;};
		
		if(AnalyticsManager.Instance!=null)
		{
			AnalyticsManager.Instance.sendStageStar(playStageNum, starNum);		
		}

		// Read after setStageScoreData, so the totals include this clear.
		LevelManager lm = Singleton<LevelManager>.Instance;
		int totalScore = lm.getTotalScore();
		int starCount = lm.getTotalStarCount();
		int starCompCount = lm.getStarCompCount();

		Singleton<PiyogolfAchievementManager>.Instance.postStageClear(lm.currentMaxClearedStageNumber());
		Singleton<PiyogolfAchievementManager>.Instance.postStarNum(starCount, starCompCount);

		Singleton<RankingManager>.Instance.postStageScore(totalScore);
		Singleton<RankingManager>.Instance.postStarCount(starCount, starCompCount);
		Singleton<RankingManager>.Instance.postStageScoreTwitter(totalScore);
		Singleton<RankingManager>.Instance.postStarCountTwitter(starCount, starCompCount);
			
	}
	
	/// <summary>
	/// obj is null when asyncLoadingWindow refused the load.
	/// </summary>
	private void stageClearLoadingEnd(GameObject obj, int arg){
		if(!obj){
			return;
		}

		obj.GetComponent<StageClearWindowManager>().dispStageClearWindow();

	}
	
	
	public void dispStageFaildWindow(){
		StartCoroutine(asyncLoadingWindow("StageFailedWindow", "StageFailedWindowManager", stageFaildLoadingEnd));
		
		if(AnalyticsManager.Instance!=null)
		{
			AnalyticsManager.Instance.sendStageFailed(playStageNum);		
		}
	}
	
	/// <summary>
	/// Nothing to do after loading; asyncLoadingWindow still requires a callback.
	/// </summary>
	private void stageFaildLoadingEnd(GameObject obj, int arg){
	}
	
	
	
			
	//////////// option1 setting ///////////	

	public void dispOption1Window(){
		StartCoroutine(asyncLoadingWindow("Option1Window", "Option1WindowManager", option1LoadingEnd));
		
		if(AnalyticsManager.Instance!=null)
		{
			AnalyticsManager.Instance.sendChangeScreen("Option1");		
		}
			
	}
	
	private void option1LoadingEnd(GameObject obj, int arg){
		
	}
	
	//////////// option2 setting ///////////	
	
	public void dispOption2Window(){
		StartCoroutine(asyncLoadingWindow("Option2Window", "Option2WindowManager", option2LoadingEnd));
		
		
		
		if(AnalyticsManager.Instance!=null)
		{
			AnalyticsManager.Instance.sendChangeScreen("Option2");		
		}
			
	}
	
	private void option2LoadingEnd(GameObject obj, int arg){
		
	}

	
	//////////// Pause Window ///////////	
	
	public void dispPauseWindow(){
		StartCoroutine(asyncLoadingWindow("PauseWindow", "PauseWindowManager", pauseLoadingEnd));
		
		if(AnalyticsManager.Instance!=null)
		{
			AnalyticsManager.Instance.sendChangeScreen("Pause");		
		}
			
	}
	
	private void pauseLoadingEnd(GameObject obj, int arg){
		
	}


	//////////// Start Stage Window ///////////	
	
	public void dispStartStageWindow(int stageNum){
		// Out-of-range numbers are ignored, so playStageNum stays between 1 and maxStageNumber.
		if(stageNum < 1 || stageNum > Singleton<LevelManager>.Instance.maxStageNumber()){
			return;
		}
		playStageNum = stageNum;
		StartCoroutine(asyncLoadingWindow("StartStageWindow", "StartStageWindowManager", startStageLoadingEnd));
	}
	
	private void startStageLoadingEnd(GameObject obj, int arg){
	}


	//////////// coinshop window ///////////	
	
	public void dispCoinShopWindow(){
		// Passing true hides the window under the shop while it is open.
		StartCoroutine(asyncLoadingWindow("CoinShopWindow", "CoinShopWindowManager", coinShopLoadingEnd, true));	

		if(AnalyticsManager.Instance!=null)
		{
			AnalyticsManager.Instance.sendChangeScreen("CoinShop");		
		}
			
	}
	
	private void coinShopLoadingEnd(GameObject obj, int arg){
	}

	
	
	//////////// itemshop window ///////////
	
	public void dispItemShopWindow(){
		StartCoroutine(asyncLoadingWindow("ItemShopWindow", "ItemShopWindowManager", itemShopLoadingEnd, true));	

		if(AnalyticsManager.Instance!=null)
		{
			AnalyticsManager.Instance.sendChangeScreen("ItemShop");		
		}
	}
	
	private void itemShopLoadingEnd(GameObject obj, int arg){

	}
	
	
	////////////  buy item confirm ///////////
	
	public void dispBuyItemConfirmWindow(PURCHASE_ITEM_PACK packID){

		// The pack id travels as an int through arg and is cast back in buyItemConfirmLoadingEnd.
		StartCoroutine(asyncLoadingWindow("BuyItemConfirmWindow", "ConfirmBuyItemWindowManager", buyItemConfirmLoadingEnd, false, (int)packID));
			 
	}

	private void buyItemConfirmLoadingEnd(GameObject obj, int arg){

		if(!obj){
			return;
		}
		BuyItemConfirmWindowManager winObj = obj.GetComponent<BuyItemConfirmWindowManager>();
		winObj.initialize((PURCHASE_ITEM_PACK)arg);
	}
	
	//////////// add heart ///////////
		
	public void dispAddHeartWindow(){

		// The window does not open when hearts are already at HEART_MAX.
		if(Singleton<HeartManager>.Instance.currentHeart() == Constants.Setting.HEART_MAX){
			return;
		}

		StartCoroutine(asyncLoadingWindow("AddHeartWindow", "AddHeartWindowManager", addHeartLoadingEnd));	
			
		if(AnalyticsManager.Instance!=null)
		{
			AnalyticsManager.Instance.sendChangeScreen("AddHeart");		
		}
	}

	private void addHeartLoadingEnd(GameObject obj, int arg){
	}

	//////////// add ball ///////////
	
	public void dispAddBallWindow(){
		StartCoroutine(asyncLoadingWindow("AddBallWindow", "AddBallWindowManager", addBallLoadingEnd));						
	}

	private void addBallLoadingEnd(GameObject obj, int arg){
	}


	////////////  add ball confirm ///////////

	public void dispAddBallConfirmWindow(){
		
		StartCoroutine(asyncLoadingWindow("AddBallConfirmWindow", "ConfirmAddBallWindowManager", addBallConfirmLoadingEnd));
		
		if(AnalyticsManager.Instance!=null)
		{
			AnalyticsManager.Instance.sendChangeScreen("AddBallConfirm");		
		}
	}
	
	private void addBallConfirmLoadingEnd(GameObject obj, int arg){
	}


	//////////// error window ///////////	

	static string errorTitle = string.Empty;
	/// <summary>
	/// Static, so the text survives until errorWindowLoadingEnd runs after the load.
	/// </summary>
	static string errorMessage = string.Empty;
	
	public void dispErrorWindow(string title, string errorMsg){
		errorTitle = title;
		errorMessage = errorMsg;
		StartCoroutine(asyncLoadingWindow("ErrorWindow", "ErrorWindowManager", errorWindowLoadingEnd));	
	}
	
	private void errorWindowLoadingEnd(GameObject obj, int arg){
		if(!obj){
			return;
		}
		ErrorWindowManager winObj = obj.GetComponent<ErrorWindowManager>();
		winObj.dispMessage(errorTitle, errorMessage);
	}

	//////////// tips window ///////////	
	
	public void dispTipsWindow(Sprite image){
		tipsImage = image;
		StartCoroutine(asyncLoadingWindow("TipsWindow", "TipsWindowManager", tipsWindowLoadingEnd));	
	}
	
	private void tipsWindowLoadingEnd(GameObject obj, int arg){
		if(!obj){
			return;
		}
		TipsWindowManager winObj = obj.GetComponent<TipsWindowManager>();
		winObj.dispTips(tipsImage);
	}
	
	//////////// tips list window ///////////	
	
	public void dispTipsListWindow(Sprite[] images){
		tipsImages = images;
		// Uses the TipsWindowManager tag even though it loads TipsListWindow, so the duplicate
		// check keeps the single and list tips windows from being stacked together.
		StartCoroutine(asyncLoadingWindow("TipsListWindow", "TipsWindowManager", tipsListWindowLoadingEnd));
		
		if(AnalyticsManager.Instance!=null)
		{
			AnalyticsManager.Instance.sendChangeScreen("TipsList");		
		}
	}
	
	private void tipsListWindowLoadingEnd(GameObject obj, int arg){
		if(!obj){
			return;
		}
		TipsListWindowManager winObj = obj.GetComponent<TipsListWindowManager>();
		winObj.dispTips(tipsImages);
	}
	
	//////////// StageClearedデータクラス ///////////
	
	public class StageClearedData{

		// ステージクリア時に使用。
		public bool firstClear;
		/// <summary>
		/// firstCompStar is set when this play earns all three stars for the first time.
		/// </summary>
		public bool firstCompStar;
	    
	    //ステージリトライで使用。
		public bool onClearRetryStage;

		//ステージ初回クリア以降で使用。
		public bool onClearNextStage;

		// ステージリトライ(クリアしてないステージのリトライ)
		public bool onRetryStage;
	    
		// ハイスコアを更新したか？
	   public bool updatehScore;
	    
		// 更新後の星データ
		public bool star1;
		public bool star2;
		public bool star3;
	    
		// 更新前の星データ
		public bool oldStar1;
		public bool oldStar2;
		public bool oldStar3;

		// 現在のスコア
		public int score;

	}
	


}

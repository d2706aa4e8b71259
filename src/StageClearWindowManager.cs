using UnityEngine;

/// <summary>
/// The window after a stage clear. The stage scene loads it ahead, hidden; GameStateManager pushes
/// it on the stack and calls dispStageClearWindow, which shows clearedData. Retry and next stage
/// both go back through stage select, which replaces the stage scene and this window with it.
/// </summary>
public class StageClearWindowManager : MonoBehaviour, ISceneManager
{
	private GameObject gui;

	// True once dispStageClearWindow has shown the window.
	private bool displayed = false;

	void Awake()
	{
		// Hidden until the clear, since the stage scene loads this window at its start.
		gui = transform.FindChild("GUI").gameObject;
		gui.SetActive(false);
	}

	void OnEnable()
	{
		Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent += fsmEventListner;
	}

	void OnDisable()
	{
		// The singleton may already be destroyed during scene teardown.
		if(Singleton<FsmEventConnection>.Instance){
			Singleton<FsmEventConnection>.Instance.FSMEventReciveEvent -= fsmEventListner;
			if(displayed){
				Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(901, 0);
			}
		}
	}

	/// <summary>
	/// Shows the stars won, the score and whether it is a new high score.
	/// </summary>
	public void dispStageClearWindow()
	{
		GameStateManager.StageClearedData data = Singleton<GameStateManager>.Instance.clearedData;

		displayed = true;
		gui.SetActive(true);
		transform.FindChild("GUI/Items/Frame/Stars/Star1").gameObject.SetActive(data.star1);
		transform.FindChild("GUI/Items/Frame/Stars/Star2").gameObject.SetActive(data.star2);
		transform.FindChild("GUI/Items/Frame/Stars/Star3").gameObject.SetActive(data.star3);
		transform.FindChild("GUI/Items/Frame/ScoreLabel").GetComponent<UILabel>().text = data.score.ToString();
		transform.FindChild("GUI/Items/Frame/HighScore").gameObject.SetActive(data.updatehScore);

		Singleton<FsmEventConnection>.Instance.sendFSMGlobalEvent(900, 0);
	}

	public void sceneIsTop(bool istop)
	{
		// The blocking collider swallows touches while another window is on top.
		Transform unableTouch = transform.FindChild("GUI/UnableNGUITouchPanel");
		unableTouch.GetComponent<BoxCollider>().enabled = !istop;
		if(istop){
			Singleton<CommonGUI>.Instance.showCoinView(true, true, true);
			Singleton<CommonGUI>.Instance.showHeartView(true, true, true);
		}
	}

	public void androidBackKeyPushed()
	{
		// Back leaves for the map the same way as the next button.
		nextButtonTouched();
	}

	public void showADs()
	{
		Singleton<ShowADsManager>.Instance.hideBanner();
		Singleton<ShowADsManager>.Instance.hideIcons();
	}

	private void retryButtonTouched()
	{
		Singleton<GameStateManager>.Instance.loadingRetryStageScene(retryLoadingEnd);
	}

	private void retryLoadingEnd(bool end)
	{
		if(end){
			Singleton<GameStateManager>.Instance.gotoStageRetry(true);
		}
	}

	private void nextButtonTouched()
	{
		Singleton<GameStateManager>.Instance.loadingGotoNextStage(nextLoadingEnd);
	}

	private void nextLoadingEnd(bool end)
	{
		if(end){
			Singleton<GameStateManager>.Instance.gotoNextStage();
		}
	}

	public void fsmEventListner(int eventID, int arg)
	{
		// Buttons count only while the window is shown, not while it waits hidden.
		if(!displayed){
			return;
		}
		switch(eventID)
		{
		case 902:
			retryButtonTouched();
			break;
		case 903:
			nextButtonTouched();
			break;
		}
	}
}
